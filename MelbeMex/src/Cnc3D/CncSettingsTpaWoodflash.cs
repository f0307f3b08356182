/*
 * Holds the Woodflash machine settings that are edited in a property grid, where every property
 * here is grouped under the "Woodflash" category and some also carry localized display-name and
 * description keys. SetDefaultSettings layers this machine's arc, overlap, glue, dowel and
 * formatting values on top of the base defaults, and ToString supplies the label that identifies
 * an instance.
 */
using System;
using System.Xml.Serialization;
using MelbeMex;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using VelraLin.LanguageSupport;
using AdvProperyGridControl;
using System.ComponentModel;

namespace Cnc3D
{
	/// <summary>
	/// Most properties get their category from System.ComponentModel.Category, while
	/// InsertDowelsInVarnishedParts and MinAreaFormattingDouble use LanguageSupport.CategoryEx with
	/// the same "Woodflash" key.
	/// </summary>
	public class CncSettingsTpaWoodflash : CncSettingsBase, ICncNesting
	{
		[System.ComponentModel.Category(@"Woodflash")]
		public TpaTypes Type
		{
			get;
			set;
		}

		[System.ComponentModel.Category(@"Woodflash")]
		public string Version
		{
			get;
			set;
		}

		[System.ComponentModel.Category(@"Woodflash")]
		public string Header
		{
			get;
			set;
		}

		[System.ComponentModel.Category(@"Woodflash")]
		public string TpaCadVersion
		{
			get;
			set;
		}

		[UseCheckBox]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool Blade
		{
			get;
			set;
		}

		[UseCheckBox]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool UseFitting
		{
			get;
			set;
		}

		[UseCheckBox]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool DrawEntryExit
		{
			get;
			set;
		}

		[UseCheckBox]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool UseMultiplySawNut
		{
			get;
			set;
		}

		/// <summary>
		/// The display-name and description attributes on this and the following localized
		/// properties take a key string that equals the property's own name.
		/// </summary>
		[UseCheckBox]
		[LanguageSupport.DisplayNameEx("InsertDowels")]
		[LanguageSupport.DescriptionEx("InsertDowels")]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool InsertDowels
		{
			get;
			set;
		}

		[UseCheckBox]
		[LanguageSupport.DisplayNameEx("InsertDowelsInVarnishedParts")]
		[LanguageSupport.DescriptionEx("InsertDowelsInVarnishedParts")]
		[LanguageSupport.CategoryEx("Woodflash")]
		public bool InsertDowelsInVarnishedParts
		{
			get;
			set;
		}

		/// <summary>
		/// SetDefaultSettings gives this 100; no unit is stated anywhere in the shown code.
		/// </summary>
		[System.ComponentModel.Category(@"Woodflash")]
		public int GlueTime
		{
			get;
			set;
		}

		/// <summary>
		/// SetDefaultSettings gives this 2.0.
		/// </summary>
		[System.ComponentModel.Category(@"Woodflash")]
		public double DowelDepMinus
		{
			get;
			set;
		}

		[UseCheckBox]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool Nesting
		{
			get;
			set;
		}

		[UseCheckBox]
		[LanguageSupport.DisplayNameEx("UseEdgeMachineOverdim")]
		[LanguageSupport.DescriptionEx("UseEdgeMachineOverdim")]
		[System.ComponentModel.Category(@"Woodflash")]
		public bool UseEdgeMachineOverdim
		{
			get;
			set;
		}

		/// <summary>
		/// Of the formatting thresholds below, only MinAreaFormattingLeaveThk (1.0) and
		/// MinThkFormattingDouble (99.0) get values in SetDefaultSettings.
		/// </summary>
		[LanguageSupport.DisplayNameEx("MinAreaFormattingDouble")]
		[LanguageSupport.DescriptionEx("MinAreaFormattingDouble")]
		[LanguageSupport.CategoryEx("Woodflash")]
		public double MinAreaFormattingDouble
		{
			get;
			set;
		}

		[LanguageSupport.DisplayNameEx("MinAreaFormattingLeave")]
		[LanguageSupport.DescriptionEx("MinAreaFormattingLeave")]
		[System.ComponentModel.Category(@"Woodflash")]
		public double MinAreaFormattingLeave
		{
			get;
			set;
		}

		[LanguageSupport.DisplayNameEx("MinAreaFormattingLeaveThk")]
		[LanguageSupport.DescriptionEx("MinAreaFormattingLeaveThk")]
		[System.ComponentModel.Category(@"Woodflash")]
		public double MinAreaFormattingLeaveThk
		{
			get;
			set;
		}

		[LanguageSupport.DisplayNameEx("MinThkFormattingDouble")]
		[LanguageSupport.DescriptionEx("MinThkFormattingDouble")]
		[System.ComponentModel.Category(@"Woodflash")]
		public double MinThkFormattingDouble
		{
			get;
			set;
		}

		[LanguageSupport.DisplayNameEx("SandwichConnHolesDia")]
		[LanguageSupport.DescriptionEx("SandwichConnHolesDia")]
		[System.ComponentModel.Category(@"Woodflash")]
		public double SandwichConnHolesDia
		{
			get;
			set;
		}

		public CncSettingsTpaWoodflash()
		{
		}

		/// <summary>
		/// With Description null or empty the result is just "Woodflash"; with Description "Line A"
		/// it becomes "Woodflash - Line A".
		/// </summary>
		public override string ToString()
		{
			string desc = @"Woodflash";
			if (!string.IsNullOrEmpty(Description))
			{
				desc = desc + @" - " + Description;
			}
			return desc;
		}

		/// <summary>
		/// The base call comes first so that the assignments below replace whatever the base set
		/// for the same properties, and properties not named here keep their values from the base
		/// call.
		/// </summary>
		internal override void SetDefaultSettings()
		{
			base.SetDefaultSettings();
			// The formatting, open-form and cutting arcs all default to radius 150 and angle 90,
			// with overlaps of 10.
			FormattingArcRad = 150.0;
			FormattingOverlap = 10.0;
			FormattingArcAngle = 90.0;
			FormOpenArcRad = 150.0;
			FormOpenArcAngle = 90.0;
			CuttingArcRad = 150.0;
			CuttingOverlap = 10.0;
			CuttingArcAngle = 90.0;
			GlueTime = 100;
			DowelDepMinus = 2.0;
			UseEdgeMachineOverdim = true;
			MinAreaFormattingLeaveThk = 1.0;
			MinThkFormattingDouble = 99.0;
			// These two strings are stored exactly as written.
			Version = "01.00:4";
			Header = "r0w0h0";
		}

		/// <summary>
		/// Overrides the base and adds no tools.
		/// </summary>
		internal override void AddDefaultTools()
		{
		}
	}
}
