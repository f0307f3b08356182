using System;
using VelraLin;
using AlsaZo;
using System.Xml.Serialization;

namespace Cnc3D
{
	public class Panel
	{
		[XmlIgnore]
		public CMegaRect rect;
		/// <summary>
		/// file name of panel
		/// </summary>
		public string FileName { get; set; }

        /// <summary>
        /// material thickness
        /// </summary>
        public double Thk { get; set; }

        /// <summary>
        /// overdimension of finished piece relative to raw material
        /// </summary>
        public double OverDimF { get; set; } // front

        /// <summary>
        /// overdimension of finished piece relative to raw material
        /// </summary>
        public double OverDimB { get; set; } // back

        /// <summary>
        /// overdimension of finished piece relative to raw material
        /// </summary>
        public double OverDimL { get; set; } // left

        /// <summary>
        /// overdimension of finished piece relative to raw material
        /// </summary>
        public double OverDimR { get; set; } // right

		public string Field { get; set; }

		public Panel() {
			Thk = 19;
			FileName = "Test2D";
			Field = "";

			rect = new CMegaRect();
		}

		public override string ToString() {
			string tex;
			// Fields 1 and 4 are always written as 0 and never read back by Parse.
			string str = "0";
			string stex = "0";

			tex = "PANEL;" + str + ";" + MtConvert.FormatUni(Thk) + ";" + FileName + ";" + stex + ";";
			// Field is the last field; a ';' inside it would be split apart and only its first
			// part read back.
			tex += MtConvert.FormatUni(OverDimF) + ";" + MtConvert.FormatUni(OverDimB) + ";" + MtConvert.FormatUni(OverDimL) + ";" + MtConvert.FormatUni(OverDimR) + ";" + Field;

			return tex;
		}

		/// <summary>
		/// Returns null for non-PANEL text, while StartPoint.Parse returns a default object.
		/// </summary>
		public static Panel Parse(string str) {
			if (!str.StartsWith("PANEL"))
				return null;
			var strs = str.Split(new char[] { ';' });

			var pan = new Panel();
			// Needs at least four fields; unreadable numbers become 0, not the default thickness
			// of 19.
			pan.Thk = MtConvert.StrToFloatDef(strs[2], 0);
			pan.FileName = strs[3];
			// The overdimensions are optional, but once field 5 is present fields 6 to 8 must be
			// too or this throws.
			if (strs.Length > 5) {
				pan.OverDimF = MtConvert.StrToFloatDef(strs[5], 0);
				pan.OverDimB = MtConvert.StrToFloatDef(strs[6], 0);
				pan.OverDimL = MtConvert.StrToFloatDef(strs[7], 0);
				pan.OverDimR = MtConvert.StrToFloatDef(strs[8], 0);
			}
			// A missing field 9 leaves Field empty.
			try { pan.Field = strs[9]; } catch { pan.Field = ""; }
			return pan;
		}

		/// <summary>
		/// rect is not copied.
		/// </summary>
		internal void AssignFrom(Panel panel) {
			FileName = panel.FileName;
			Thk = panel.Thk;
			OverDimF = panel.OverDimF;
			OverDimB = panel.OverDimB;
			OverDimL = panel.OverDimL;
			OverDimR = panel.OverDimR;
			Field = panel.Field;
		}
	}
}
