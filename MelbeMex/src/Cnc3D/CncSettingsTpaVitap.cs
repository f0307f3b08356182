/*
 * Holds the settings for one CNC output variant. It adds three text and number properties and a
 * check-box flag, grouped in one property-grid category, on top of CncSettingsBase. Its overrides
 * supply a display label and default values.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using VelraLin;
using MelbeMex;
using AdvProperyGridControl;

namespace Cnc3D
{
    public class CncSettingsTpaVitap : CncSettingsBase
    {
        [System.ComponentModel.Category("Vitap")]
        public string Version { get; set; }
        [System.ComponentModel.Category("Vitap")]
        public string Header { get; set; }
        [System.ComponentModel.Category("Vitap")]
        public int GlueTime { get; set; }
        [VelraLin.LanguageSupport.DescriptionEx("SetFields")]
        [VelraLin.LanguageSupport.DisplayNameEx("SetFields")]
        [System.ComponentModel.Category("Vitap")]
        [UseCheckBox]
        public bool SetFields { get; set; }

        public CncSettingsTpaVitap()
        {
        }

        /// <summary>
        /// Builds the list label from the fixed prefix and appends a dash and Description only when
        /// Description is non-empty, e.g. Description "Left" gives "Vitap - Left".
        /// </summary>
        public override string ToString()
        {
            string s = "Vitap";
            if (!string.IsNullOrEmpty(Description))
            {
                s += " - ";
                s += Description;
            }
            return s;
        }

        internal override void SetDefaultSettings()
        {
            // Base defaults go first, so the assignments below win for any property the base also
            // sets; HorDiameters.Add appends, so a second call leaves two Diameter(8) entries.
            base.SetDefaultSettings();
            this.GlueTime = 100;
            this.Version = "02.00:1255";
            this.Header = "r0w0h0s3";
            this.HolesFilter = HoleFilters.HorizontalHoles;
            this.HorDiameters.Add(new Diameter(8));
            this.AutoNutFalz = false;
            this.AutoFormatting = false;
            this.AutoCutting = false;
            CncListInfo = "M";
        }

        internal override void AddDefaultTools()
        {
        }
    }
}
