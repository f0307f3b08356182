using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Cnc3D
{
	public class StartPointList : List<StartPoint>
	{
		public StartPointList() { }

		/// <summary>
		/// razpre - naredi vsako obdelavo v svojo startpoint tocko
		/// </summary>
		public void Expand()
		{
			for (int j = 0; j < this.Count; j++)
			{
				var sp = this[j];
				// Entries with st_obd above zero are sub-operations already moved out, so they are
				// skipped; the loop bound grows as they are appended and they are visited but not
				// expanded again.
				if (sp.st_obd > 0) continue;

				// zap_st is the one-based list position of the root, and it links each
				// sub-operation back to it for Collapse.
				sp.zap_st = j + 1;
				int k = 1;
				foreach (var tool in this[j].Obdelave)
				{
					tool.zap_st = sp.zap_st;
					// Sub-operations are numbered from 1, so st_obd 0 always marks a root.
					tool.st_obd = k++;
					tool.pnt = sp.pnt;
					tool.ent = sp.ent;

					Add(tool);
				}
				// Cleared after moving so the same operation is not held both in the list and
				// under its root.
				sp.Obdelave.Clear();
			}
		}
		/// <summary>
		/// stlači - obdelave združi
		/// </summary>
		public void Collapse()
		{
			StartPoint root;
			// Clearing every entry first means a root cannot keep stale children before its
			// own sub-operations are re-added below.
			foreach (var s in this)
				s.Obdelave.Clear();
			for (int j = 0; j < this.Count; j++)
			{
				var sp = this[j];
				if (sp.st_obd > 0) {
					// Throws if no root with the same zap_st and st_obd 0 exists, so this only
					// works on a list that Expand produced.
					root = this.First(s => s.zap_st == sp.zap_st && s.st_obd == 0);
					root.Obdelave.Add(sp);
					// The index is stepped back so the entry that slides into slot j is not
					// skipped.
					this.RemoveAt(j--);
				}
			}
		}

		internal void RenumberStKon()
		{
			//če stop točke nimajo določene zaporedne številke
			//lahko samo iz startov naredimo zaporedno številko
			Expand();
			int k = 1;
			// Only entries still at the constructor default of -1 get a number; numbering runs in
			// list order after expansion, so sub-operations follow all roots.
			foreach (var sp in this)
				if (sp.st_kon == -1)
					sp.st_kon = k++;
		}

		internal void ExpandAndSort() {
			RenumberStKon();

			// List.Sort is unstable, so entries with equal st_kon can change relative order.
			this.Sort(delegate(StartPoint p1, StartPoint p2) {
													return p1.st_kon.CompareTo(p2.st_kon);
												});
		}
	}

	public class StartPoint
	{
		[XmlIgnore]
		public CPoint2D pnt;
		[XmlIgnore]
		public CMegaEntity ent;

		[DisplayNameEx("st_kon")]
		[XmlIgnore]
		public int st_kon { get; set; }
		[DisplayNameEx("zap_st")]
		[XmlIgnore]
		public int zap_st { get; set; }
		[DisplayNameEx("st_obd")]
		[XmlIgnore]
		public int st_obd { get; set; }
		/// <summary>
		/// orodje
		/// </summary>
		[DisplayNameEx("Tool")]
		public string Tool { get; set; }

		[DisplayNameEx("ToolDesc")]
		[XmlIgnore]
		public string ToolDesc { get { return Cnc.Settings.Routers[Tool].Desc; } }

		/// <summary>
		/// popravek:
		///   1	PLUS
		///   2	L55
		///   3	R55
		///   4	L99
		///   5	R99
		/// </summary>
		[DisplayNameEx("Corr")]
		public ToolCorrection Corr { get; set; }

		/// <summary>
		/// tip konture: 
		///  1	ZUNANJA
		///  2	NOTRANJA
		///  3	OBE KONTURE
		///  4	0->ZUNANJA/10->na skupnem robu
		///  5	SKUPNI
		///  6	OCRNI ROB
		///  7	OCRNI ROB CONV
		/// </summary>
		[DisplayNameEx("KonturaType")]
		public KonturaTypes KonturaType { get; set; }

		/// <summary>
		/// globina frezanja (tudi debelina materiala!)
		/// </summary>
		[DisplayNameEx("Dep")]
		public double Dep { get; set; }

		/// <summary>
		/// globina prve konture zaekn
		/// </summary>
		[Browsable(false)]
		public double Dep2 { get; set; }
		/// <summary>
		/// offset vzdolž normale
		/// </summary>
		[Browsable(false)]
		public double Offset { get; set; }
		/// <summary>
		/// izvajanje konture v vec prehodov, s podanim koliko znaša premik na prehod
		/// </summary>
		[Browsable(false)]
		public int Poglobitev { get; set; }
		[Browsable(false)]
		public bool AlterYN { get; set; }
		/// <summary>
		/// TRUE - obdelava se izvede od spodaj, razlika pri prezagi, ali prezaga bočno od zgoraj ali od spodaj	<para />
		/// Če ostajajo kakšni radji od mergatja, se to lahko odpravi s signalom! za orodje	<para />
        /// </summary>
		[Browsable(false)]
		public bool TopEdge { get; set; }

		[Browsable(false)]
        public bool BottomEdge { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		public List<StartPoint> Obdelave { get; private set; }

		public StartPoint() {
			Tool = "";
			Poglobitev = 1;
			TopEdge = true;
			this.st_kon = -1;
			KonturaType = KonturaTypes.None;
			pnt = new CPoint2D();
			Obdelave = new List<StartPoint>();
		}

		/// <summary>
		/// Writes a zero Poglobitev back as 1 on the object being formatted, so formatting changes
		/// state.
		/// </summary>
		string AsString(StartPoint start) {
			if (start.Poglobitev == 0) start.Poglobitev = 1;
			string str = "START;";
			str += start.st_kon.ToString() + ";";
			str += ((int)start.Corr).ToString() + ";";
			str += start.Tool + ";";
			str += MtConvert.FormatUni(start.Dep) + ";";
			// Fixed field at index 5; ParsePoint never reads it.
			str += "1;";
			str += start.Poglobitev.ToString() + ";";
			str += MtConvert.FormatUni(start.Offset) + ";";
			str += MtConvert.FormatUni(start.AlterYN) + ";";
			str += MtConvert.FormatUni(start.Dep2) + ";";
			str += MtConvert.FormatUni(start.TopEdge) + ";";
			str += ((int)start.KonturaType).ToString();
			return str;
		}
		/// <summary>
		/// Sub-operations are joined with '#', the separator Parse splits on; BottomEdge and the
		/// ids other than st_kon are not written.
		/// </summary>
		public override string ToString() {
			string str = AsString(this);
			foreach (var start in this.Obdelave) {
				str += "#";
				str += AsString(start);
			}
			return str;
		}

		static StartPoint ParsePoint(string str) {
			StartPoint ret = new StartPoint();
			// Expects at least 11 fields; a shorter START record throws IndexOutOfRangeException.
			string[] strs = str.Split(new char[] { ';' });
			if (strs[0] != "START")
				return ret;
			ret.st_kon = MtConvert.StrToIntDef(strs[1], -1);
			ret.Corr = (ToolCorrection)MtConvert.StrToIntDef(strs[2], 0);
			ret.Tool = strs[3];
			ret.Dep = MtConvert.StrToFloatDef(strs[4], 0);
			ret.Poglobitev = MtConvert.StrToIntDef(strs[6], 1);
			if (ret.Poglobitev == 0) ret.Poglobitev = 1;
			ret.Offset = MtConvert.StrToFloatDef(strs[7], 0);
			ret.AlterYN = MtConvert.StrToBool(strs[8], false);
			ret.Dep2 = MtConvert.StrToFloatDef(strs[9], 0);
			ret.TopEdge = MtConvert.StrToBool(strs[10], true);
			// BottomEdge is not stored, so it is always derived as the opposite of TopEdge.
			ret.BottomEdge = !ret.TopEdge;
			// KonturaType is optional, so records without index 11 keep None; an unreadable value
			// there becomes 4.
			if (strs.Length >= 12)
				ret.KonturaType = (KonturaTypes)MtConvert.StrToIntDef(strs[11], 4);

			return ret;
		}

		/// <summary>
		/// parse a start point that might have subpoints in it (tool_st)
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static StartPoint Parse(string str) {
			if(!str.StartsWith("START"))
				return new StartPoint();

			string[] strs = str.Split(new char[] { '#' });
			StartPoint ret = ParsePoint(strs[0]);
			// Each '#'-separated part becomes a sub-operation, and any part not starting with
			// START is added as a default StartPoint.
			if (strs.Length > 1)
				for(int i=1; i<strs.Length; i++)
					ret.Obdelave.Add(ParsePoint(strs[i]));
			return ret;
		}

		internal void AssignFrom(StartPoint startPoint) {
			Tool = startPoint.Tool;
			Corr = startPoint.Corr;
			Dep = startPoint.Dep;
			Dep2 = startPoint.Dep2;
			Offset = startPoint.Offset;
			Poglobitev = startPoint.Poglobitev;
			AlterYN = startPoint.AlterYN;
			TopEdge = startPoint.TopEdge;
			KonturaType = startPoint.KonturaType;
			this.st_kon = startPoint.st_kon;
			// The point is cloned while the entity is shared by reference.
			pnt = startPoint.pnt.Clone();
			ent = startPoint.ent; //reference to startpoint, task, entity
			// Sub-operations are deep-copied recursively; zap_st, st_obd and BottomEdge are not
			// copied.
			Obdelave.Clear();
			StartPoint sp;
			foreach (var obd in startPoint.Obdelave) {
				sp = new StartPoint();
				sp.AssignFrom(obd);
				Obdelave.Add(sp);
			}
		}
	}


}
