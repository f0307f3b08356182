/*
 * Holds the WoodWop 2.5 export options for the property grid, all under the WoodWop category, with
 * QuickMode and QuickModePenetrated shown as check boxes. The constructor adds nothing to the
 * base. SetDefaultSettings applies the base defaults, then Fm and VerOptiMode, then picks the
 * three panel parameter strings from the UI language in Global.Params. The result therefore
 * depends on that global at the moment of the call. AddDefaultTools appends one router and one saw
 * each for X and Y.
 */
using System;
using MelbeMex;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Settings profile for the older WoodWop 2.5 export (WoodWop25 writer).
    /// </summary>
    public class CncSettingsWoodWop25 : CncSettingsBase
    {
        [CategoryEx("WoodWop"), DisplayNameEx("Nicla"), DescriptionEx("Nicla")]
        public WWnullpoints Nicla { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ParamLen"), DescriptionEx("ParamLen")]
        public string ParamLen { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ParamWid"), DescriptionEx("ParamWid")]
        public string ParamWid { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("ParamThk"), DescriptionEx("ParamThk")]
        public string ParamThk { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("Fm"), DescriptionEx("Fm")]
        public int Fm { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("VerOptiMode"), DescriptionEx("VerOptiMode")]
        public int VerOptiMode { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("QuickMode"), DescriptionEx("QuickMode")]
        [AdvProperyGridControl.UseCheckBox]
        public bool QuickMode { get; set; }

        [CategoryEx("WoodWop"), DisplayNameEx("QuickModePenetrated"), DescriptionEx("QuickModePenetrated")]
        [AdvProperyGridControl.UseCheckBox]
        public bool QuickModePenetrated { get; set; }

        /// <summary>
        /// Leaves ParamLen, ParamWid and ParamThk null until SetDefaultSettings runs.
        /// </summary>
        public CncSettingsWoodWop25() : base()
        {
        }

        public override string ToString()
        {
            string s = "WoodWop 2.5";
            // Works as in the Rover profile: "WoodWop 2.5" alone, or followed by " - " and the
            // description.
            if (!String.IsNullOrEmpty(Description))
            {
                s += " - ";
                s += Description;
            }
            return s;
        }

        /// <summary>
        /// The same panel variable names as the WoodWop 4 profile, in the UI language.
        /// </summary>
        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
            Fm = 1;
            VerOptiMode = 1;
            // Any language other than Deutsch or Hrvatski, including ones added later, falls
            // through to the last set of strings.
            if (Global.Params.Language == Languages.Deutsch) {
                ParamLen = "L,Laenge";
                ParamWid = "B,Breite";
                ParamThk = "D,Dicke";
            } else if (Global.Params.Language == Languages.Hrvatski) {
                ParamLen = "L,Duzina";
                ParamWid = "B,Sirina";
                ParamThk = "D,Debljina";
            } else {
                ParamLen = "L,Dolzina";
                ParamWid = "B,Sirina";
                ParamThk = "D,Debelina";
            }
        }

        internal override void AddDefaultTools()
        {
            Routers.Add(new Router("101", "Dia 18 mm", 18d));
            // Both saws share the same arguments, an empty string, 0 and 125, and differ only in
            // their SawTypes value.
            Saws.Add(new Saw(SawTypes.X, "", 0d, 125d));
            Saws.Add(new Saw(SawTypes.Y, "", 0d, 125d));
        }
    }
}
