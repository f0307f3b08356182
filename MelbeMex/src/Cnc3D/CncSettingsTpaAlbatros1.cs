/*
 * Holds machine settings for one output variant: two extra string properties grouped under the
 * "Albatros" category, a display name, and default values layered on top of the base class
 * defaults.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Cnc3D
{
    public class CncSettingsTpaAlbatros1 : CncSettingsBase
    {
        #region Attribute(Category)
        [CategoryAttribute("Albatros")]
        public string Version { get; set; }
        [CategoryAttribute("Albatros")]
        public string Header { get; set; }
        #endregion

        public CncSettingsTpaAlbatros1()
        {
            
        }

        /// <summary>
        /// Gives "Albatros1" when Description is null or empty, otherwise appends it, e.g.
        /// Description "Shop" yields "Albatros1 - Shop".
        /// </summary>
        public override string ToString()
        {
            string retVal = "Albatros1";
            if (!string.IsNullOrEmpty(Description))
            {
                retVal += " - ";
                retVal += Description;
            }
            return retVal;
        }

        internal override void SetDefaultSettings()
        {
            // Base defaults are applied first so the assignments below overwrite any of the same
            // properties.
            base.SetDefaultSettings();
            FormattingArcRad = 150;
            FormattingOverlap = 10;
            FormattingArcAngle = 90;

            FormOpenArcRad = 150;
            FormOpenArcAngle = 90;

            CuttingArcRad = 150;
            CuttingOverlap = 10;
            CuttingArcAngle = 90;

            Version = "01.00:196";
            Header = "r0w0h0";
        }

        /// <summary>
        /// Left empty, so this variant adds no default tools.
        /// </summary>
        internal override void AddDefaultTools()
        {
        }
    }
}
