/*
 * Holds the options for inserting a macro (source folder, placement, display and grid layout),
 * with defaults taken from the global parameters when constructed.
 */
using System.IO;

namespace MTpro
{
	public class SettingsInsertMacro
	{
		public string FolderPath { get; set; }
		public string Folder { get; set; }
		public double Angle { get; set; }
		public string Arrow { get; set; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Z { get; set; }
		public double OdmZ { get; set; }
		public bool Manual { get; set; }
		public bool SetToUCS { get; set; }
		public bool AutoZoom { get; set; }
		public bool UseThumbnails { get; set; }
		public double ScaleFactor { get; set; }
		public float SplitterPosition { get; set; }
		public int NoColumn { get; set; }
		public int NoRow { get; set; }

		public SettingsInsertMacro()
		{
			FolderPath = MelbeMex.Global.Params.MacPath;
			// Drops the path's last character, usually a trailing separator, so GetFileName yields
			// the last folder name: "C:\Mac\Lib\" becomes "Lib". An empty MacPath makes Remove
			// throw.
			Folder = Path.GetFileName(FolderPath.Remove(FolderPath.Length - 1));
			Arrow = "Img0_R";
			Manual = true;
			UseThumbnails = true;
			ScaleFactor = 1;
			SplitterPosition = MelbeMex.Global.DpiRecalc(230);
			NoColumn = 3;
			NoRow = 3;
		}
	}
}
