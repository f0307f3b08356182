/*
 * Holds the settings for Xilog-type CNC output and shows them in a property grid.
 * SetDefaultSettings fills every Xilog value on top of the base defaults and creates the output
 * folder. AddDefaultTools seeds one router and two saws. ToString builds the label shown for this
 * configuration.
 */
using AdvProperyGridControl;
using System;
using System.ComponentModel;

namespace Cnc3D {
	public class CncSettingsXilog : CncSettingsBase {
		/// <summary>
		/// Every property below carries Category("Xilog"), so the grid shows them together in one
		/// group.
		/// </summary>
		[Category("Xilog")]
		public XilogTypes Type { get; set; }

		[Category("Xilog")]
		public string DefFile { get; set; }

		[Category("Xilog")]
		[UseCheckBox()]
		public bool Park { get; set; }

		[Category("Xilog")]
		public double ParkDistance { get; set; }

		[Category("Xilog")]
		public double MaxParkDistance { get; set; }

		[Category("Xilog")]
		public double ParkSpeed { get; set; }

		[Category("Xilog")]
		public double MaxHalfTable { get; set; }

		[Category("Xilog")]
		public double ParkLeftDistance { get; set; }

		[Category("Xilog")]
		public double MaxIL { get; set; }
		[Description("Vrednost večja od 0 pomeni premik ničle na prednje mase, brez da se menja črka delovnega polja na IL.")]
		[Category("Xilog")]
		public double ILoffsetY { get; set; }

		[Category("Xilog")]
		public string HeaderT { get; set; }

		[Category("Xilog")]
		public string HeaderV { get; set; }
		
		[Category("Xilog")]
		public int PneumaticHoodPosition { get; set; }

		[Category("Xilog")]
		[UseCheckBox()]
		public bool Convert { get; set; }

		[Category("Xilog")]
		[System.ComponentModel.Editor(typeof(VelraLin.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string PathConvertor { get; set; }

		[Category("Xilog")]
		public string Parameters { get; set; }

		[Category("Xilog")]
		[UseCheckBox()]
		public bool NewXiso { get; set; }

		[Category("Xilog")]
		[UseCheckBox()]
		public bool DeleteXXL { get; set; }

		[UseCheckBox()]
		[Category("Xilog")]
		[Description("On: Scm Tech, Pratix, Morbidelli Author\r\nOff: Scm Record, Ergon")]
		public bool YrefRear { get; set; }

		[Category("Xilog")]
		[UseCheckBox()]
		[Description("On: Scm Record, Ergon, Pratix\r\nOff: Scm Tech, Morbidelli Author")]
		public bool Znegative { get; set; }

		[Category("Xilog")]
		public double SinkerDepth { get; set; }

		public CncSettingsXilog() {
		}

		public override string ToString() {
			string s = "Xilog";
			// TRIA is the only type with its own label. For example, TRIA with Description "Shop"
			// gives "Tria7500 - Shop", while any other type with an empty Description gives just
			// "Xilog".
			if (Type == XilogTypes.TRIA) {
				s = "Tria7500";
			}
			if (!string.IsNullOrEmpty(Description)) {
				s += " - ";
				s += Description;
			}
			return s;
		}

		internal override void SetDefaultSettings() {
			// The base defaults are set first so that the assignments below replace any base value
			// for the same members.
			base.SetDefaultSettings();
			FormattingArcRad = 1;
			FormattingOverlap = 10;
			FormattingArcAngle = 90;
			FormOpenArcRad = 1;
			FormOpenArcAngle = 90;
			CuttingArcRad = 1;
			CuttingOverlap = 10;
			CuttingArcAngle = 90;
			Type = XilogTypes.XILOG_PLUS;
			Path = @"C:\Xilog";
			Convert = true;
			PathConvertor = MelbeMex.Global.Params.PlanlesPath;
			Parameters = "-s";
			DeleteXXL = true;
			DefFile = "DEF";
			Park = true;
			ParkDistance = 1200;
			MaxParkDistance = 3000;
			ParkSpeed = 0;
			MaxHalfTable = 1200;
			ParkLeftDistance = -220;
			HeaderT = "0";
			HeaderV = "10";
			YrefRear = true;
			// The later Path value, with a trailing backslash, is the one that stays.
			Path = @"C:\Xilog\";
			// CreateDirectory does nothing if the folder already exists, but an I/O error here is
			// thrown out of SetDefaultSettings.
			System.IO.Directory.CreateDirectory(Path);
			PathConvertor = MelbeMex.Global.Params.PlanlesPath;
		}

		internal override void AddDefaultTools() {
			// The tools are appended to the existing lists without clearing them, so calling this
			// twice adds each tool twice.
			Routers.Add(new Router("101", "Dia 18 mm", 18));
			Saws.Add(new Saw(SawTypes.X, "80", 3.2, 125));
			Saws.Add(new Saw(SawTypes.Y, "81", 3.2, 125));
		}
	}
}
