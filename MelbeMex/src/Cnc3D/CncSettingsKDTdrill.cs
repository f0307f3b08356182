/*
 * Defines the settings profile for the KDTdrill machine. It adds a checkbox option for tool names,
 * shows itself as "KDTdrill" plus any description, and seeds one 18 mm router and one saw as
 * default tools.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cnc3D
{
    public class CncSettingsKDTdrill : CncSettingsBase
    {
        [AdvProperyGridControl.UseCheckBox]
        [Category("KDTdrill")]
        public bool UseToolName { get; set; }


        public CncSettingsKDTdrill() : base() { }

        public override string ToString()
        {
            // With Description "Left" the result is "KDTdrill - Left". A null or empty description
            // leaves only the name.
            string ret = "KDTdrill";
            if (String.IsNullOrEmpty(Description) == false)
            {
                ret += " - ";
                ret += Description;
            }

            return ret;
        }

        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
        }

        internal override void AddDefaultTools()
        {
            Routers.Add(new Router("101", "Dia 18 mm", 18));
            Saws.Add(new Saw(SawTypes.X, "132", 3.2, 125));
        }

    }
}
