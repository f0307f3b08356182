/*
 * Holds the settings for an Albatros-category CNC output and implements ICncNesting; most values
 * are edited in a property grid under the "Albatros" category, with checkbox and localized name
 * and description attributes. SetDefaultSettings lets the base class reset its values first, then
 * replaces the arc, overlap and formatting defaults and seeds Version and Header. MinorVer is
 * computed from Version each time it is read, and is hidden from the grid and skipped by XML
 * serialization.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Xml.Serialization;
using System.ComponentModel;


namespace Cnc3D
{
     public class CncSettingsTpaAlbatrosKDT : CncSettingsBase, ICncNesting
        {
        #region Properties
        [Category("Albatros")]
        public string Version { get; set; }

        [Category("Albatros")]
        public string Header { get; set; }

        [AdvProperyGridControl.UseCheckBox]
        [Category("Albatros")]
        public bool Nesting { get; set; }

        [AdvProperyGridControl.UseCheckBox]
        [Category("Albatros")]
        [DisplayNameEx("UseEdgeMachineOverdim")]
        [DescriptionEx("UseEdgeMachineOverdim")]
        public bool UseEdgeMachineOverdim { get; set; }

        [Category("Albatros")]
        [DisplayNameEx("MinAreaFormattingDouble")]
        [DescriptionEx("MinAreaFormattingDouble")]
        public double MinAreaFormattingDouble { get; set; }

        [Category("Albatros")]
        [DisplayNameEx("MinAreaFormattingLeave")]
        [DescriptionEx("MinAreaFormattingLeave")]
        public double MinAreaFormattingLeave { get; set; }

        [Category("Albatros")]
        [DisplayNameEx("MinAreaFormattingLeaveThk")]
        [DescriptionEx("MinAreaFormattingLeaveThk")]
        public double MinAreaFormattingLeaveThk { get; set; }

        [Category("Albatros")]
        [DisplayNameEx("MinThkFormattingDouble")]
        [DescriptionEx("MinThkFormattingDouble")]
        public double MinThkFormattingDouble { get; set; }

        [Category("Albatros")]
        [DisplayNameEx("SandwichConnHolesDia")]
        [DescriptionEx("SandwichConnHolesDia")]
        public double SandwichConnHolesDia { get; set; }

        [XmlIgnore,Browsable(false)]
        public int MinorVer
        {
            get
            {
                // Splits Version on ':', takes field index 1 with an empty-string fallback, and
                // converts that text to int.
                return VelraLin.MtConvert.StrToInt(VelraLin.StringExtension.Parse(Version, ':', 1, ""));
            }
        }
        #endregion

        #region Init
        public CncSettingsTpaAlbatrosKDT():base()
        {
        }
        #endregion

        #region Object
        public override string ToString()
        {
            // The result is the fixed label alone, or the label plus " - " and Description when
            // Description is non-empty, e.g. "TpaAlbatrosKDT - x".
            String ToString = "TpaAlbatrosKDT";

            if (!String.IsNullOrEmpty(this.Description))
            {
                ToString += " - ";
                ToString += Description;
            }

            return ToString;
        }
        #endregion

        #region Methods
        internal override void SetDefaultSettings()
        {
            // The base call comes first so the assignments below override whatever base defaults
            // it sets; in the other order the base could overwrite them.
            base.SetDefaultSettings();

            this.FormattingArcRad = 150;
            this.FormattingOverlap = 10;
            this.FormattingArcAngle = 90;
            this.FormOpenArcRad = 150;
            this.FormOpenArcAngle = 90;
            this.CuttingArcRad = 150;
            this.CuttingOverlap = 10;
            this.CuttingArcAngle = 90;
            this.UseEdgeMachineOverdim = true;
            this.MinAreaFormattingLeaveThk = 1;
            this.MinThkFormattingDouble = 99;
            this.Version = "02.00:1150"; // Version:Revision
            this.Header = "r0w0h0s2";

        }
        /// <summary>
        /// Left empty, so this override adds no default tools for this machine type.
        /// </summary>
        internal override void AddDefaultTools()
        {
        }
        #endregion
    }
}
