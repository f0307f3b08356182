/*
 * Holds the settings for the TpaEvolution output. Its own string and flag properties are shown in
 * a property grid under one category, and some inherited defaults are replaced. SetDefaultSettings
 * applies the base defaults first, then overwrites the arc radius, overlap and arc angle values
 * and sets both offset flags to true.
 */
using AdvProperyGridControl;
using System;
using System.ComponentModel;

namespace Cnc3D
{
    public class CncSettingsTpaEvolution: CncSettingsBase
    {
        [Category("TpaEvolution")]
        public string Version { get; set; }

        [Category("TpaEvolution")]
        public string Header { get; set; }

        [Category("TpaEvolution")]
        [AdvProperyGridControl.UseCheckBox]
        public bool XOffsetNeg { get; set; }

        [Category("TpaEvolution")]
        [AdvProperyGridControl.UseCheckBox]
        public bool YOffsetNeg { get; set; }

        [Category("TpaEvolution")]
        [AdvProperyGridControl.UseCheckBox]
        public bool WriteKonturaAllZ { get; set; }
        public CncSettingsTpaEvolution()
        {
        }

        /// <summary>
        /// Builds the display name. A Description of "Oak" gives "TpaEvolution - Oak", and a null
        /// or empty Description gives just "TpaEvolution".
        /// </summary>
        public override string ToString()
        {
            string description = "TpaEvolution";
            if (!string.IsNullOrEmpty(this.Description))
            {
                description += " - ";
                description += this.Description;
            }
            return description;
        }
        internal override void SetDefaultSettings()
        {
            // The base defaults must run first, or they would overwrite the values set below.
            base.SetDefaultSettings();
            this.FormattingArcRad = 150;            this.FormattingOverlap = 10;            this.FormattingArcAngle = 90;
            this.FormOpenArcRad = 150;              this.FormOpenArcAngle = 90;
            this.CuttingArcRad = 150;               this.CuttingOverlap = 10;               this.CuttingArcAngle = 90;
            this.XOffsetNeg = true;
            this.YOffsetNeg = true;
            this.Version = "01.00:45";
            this.Header = "r0w0";
            this.ConvertSpecialChars = true;

        }

        internal override void AddDefaultTools()
        {

        }
    }
}
