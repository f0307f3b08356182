/*
 * A CncSettingsBase variant that keeps the base defaults unchanged and seeds one router and one X
 * saw as default tools. Its ToString returns "Pegasus", or "Pegasus - " followed by the
 * description when a description is set.
 */
using System;

namespace Cnc3D
{
    public class CncSettingsPegasus : CncSettingsBase
    {

        public CncSettingsPegasus() : base()
        {
            
        }

        public override string ToString()
        {
            string res = "Pegasus";
            if (!String.IsNullOrEmpty(this.Description))
            {
                res += " - ";
                res += this.Description;
            }
            return res;
        }

        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
        }

        internal override void AddDefaultTools()
        {
            this.Routers.Add(new Router("101", "Dia 18 mm", 18));
            this.Saws.Add(new Saw(SawTypes.X, "132", 4, 125));
        }
    }
}
