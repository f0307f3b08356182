/*
 * Holds the settings for the Hops machine output and shows them as editable properties in a
 * property grid, grouped under the "Hops" category. SetDefaultSettings first applies the base
 * defaults and then sets the Hops-specific starting values. ToString builds the label that names a
 * settings instance.
 */
using System;
using System.IO;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
	public class CncSettingsHops : CncSettingsBase, ICncNesting
	{
		#region //Plancad
		/// <summary>
		/// Every setting in this region is an automatic property with no checks, so any value can
		/// be set. Properties that SetDefaultSettings does not assign start at the type default: 0,
		/// false or null.
		/// </summary>
		[System.ComponentModel.Category("Hops")]
		public double HopsVer { get; set; }
		[System.ComponentModel.Category("Hops")]
		public string MachineSettings { get; set; }
		[System.ComponentModel.Category("Hops")]
		public string ParkPosition { get; set; }
		[System.ComponentModel.Category("Hops")]
		[AdvProperyGridControl.UseCheckBox]
		public bool NullYoffset { get; set; }
		[AdvProperyGridControl.UseCheckBox]
		[System.ComponentModel.Category("Hops")]
		public bool Evolution { get; set; }
		[System.ComponentModel.Category("Hops")]
		public int FormatProcessMode { get; set; }
		[System.ComponentModel.Category("Hops")]
		public string ParkMacro { get; set; }
		[System.ComponentModel.Category("Hops")]
		[AdvProperyGridControl.UseCheckBox]
		public bool Nesting { get; set; }
		[AdvProperyGridControl.UseCheckBox]
		[System.ComponentModel.Category("Hops")]
		public bool UseEdgeMachineOverdim { get; set; }
		[System.ComponentModel.Category("Hops")]
		[DescriptionEx("MinAreaFormattingDouble")]
		[DisplayNameEx("MinAreaFormattingDouble")]
		public double MinAreaFormattingDouble { get; set; }
		[System.ComponentModel.Category("Hops")]
		[DescriptionEx("MinAreaFormattingLeave")]
		[DisplayNameEx("MinAreaFormattingLeave")]
		public double MinAreaFormattingLeave { get; set; }
		[System.ComponentModel.Category("Hops")]
		[DescriptionEx("MinAreaFormattingLeaveThk")]
		[DisplayNameEx("MinAreaFormattingLeaveThk")]
		public double MinAreaFormattingLeaveThk { get; set; }
		[System.ComponentModel.Category("Hops")]
		[DescriptionEx("MinThkFormattingDouble")]
		[DisplayNameEx("MinThkFormattingDouble")]
		public double MinThkFormattingDouble { get; set; }
		[System.ComponentModel.Category("Hops")]
		[DescriptionEx("SandwichConnHolesDia")]
		[DisplayNameEx("SandwichConnHolesDia")]
		public double SandwichConnHolesDia { get; set; }
		[System.ComponentModel.Category("Hops")]
		[AdvProperyGridControl.UseCheckBox]
		public bool MeasurePiece { get; set; }
		[AdvProperyGridControl.UseCheckBox]
		[CategoryEx("Hops")]
		[DescriptionEx("InsertDowels")]
		[DisplayNameEx("InsertDowels")]
		public bool InsertDowels { get; set; }
		[AdvProperyGridControl.UseCheckBox]
		[CategoryEx("Hops")]
		[DescriptionEx("InsertDowels4x")]
		[DisplayNameEx("InsertDowels4x")]
		public bool InsertDowels4x { get; set; }
		[AdvProperyGridControl.UseCheckBox]
		[CategoryEx("Hops")]
		[DescriptionEx("InsertDowelsInVarnishedParts")]
		[DisplayNameEx("InsertDowelsInVarnishedParts")]
		public bool InsertDowelsInVarnishedParts { get; set; }
		[CategoryEx("Hops")]
		[DescriptionEx("DowelLength")]
		[DisplayNameEx("DowelLength")]
		public double DowelLength { get; set; }
		[CategoryEx("Hops")]
		[DescriptionEx("DowelOutstanding")]
		[DisplayNameEx("DowelOutstanding")]
		public double DowelOutstanding { get; set; }
		[System.ComponentModel.Category("Hops")]
		public double GlueTime { get; set; }
		#endregion

		public CncSettingsHops()
		{
		}

		public override string ToString()
		{
			string sModName = "Hops";
			if (!String.IsNullOrEmpty(Description))
			{
				sModName += " - ";
				sModName += Description;
			}
			return sModName;
		}
		/// <summary>
		/// The base defaults are applied first. Then the assignments below overwrite any base
		/// values for the same properties, including the inherited Path and Cutting settings.
		/// </summary>
		internal override void SetDefaultSettings()
		{
			base.SetDefaultSettings();
			// This is a verbatim string, so the backslashes stay as written, and the path ends in
			// a separator.
			Path = @"C:\Campus\Data\Hops\Hop\";
			CuttingArcRad = 150;
			CuttingOverlap = 10;
			CuttingArcAngle = 90;
			HopsVer = 6;
			ParkPosition = "3";
			FormatProcessMode = 1;
			MachineSettings = "STANDARD";
			MinThkFormattingDouble = 99;
			UseEdgeMachineOverdim = true;
			DowelLength = 32;
			DowelOutstanding = 12;
			GlueTime = 0.5;
		}

		/// <summary>
		/// The body is empty and does not call base.AddDefaultTools, so this override adds no
		/// tools.
		/// </summary>
		internal override void AddDefaultTools()
		{

		}
	}
}
