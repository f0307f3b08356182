using System;
using System.Collections.Generic;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Preglednica frezal glede na debelino obdelovanega kosa
    /// </summary>
    public class RouterThk
    {
        /// <summary>
        /// zgornja meja obsega za dolocen frezalo
        /// </summary>
        [DisplayNameEx("ToThk")]
        public double ToThk { get; set; }

        /// <summary>
        /// tool id frezala
        /// </summary>
        [DisplayNameEx("Tool")]
        public string Tool { get; set; }
    }

    /// <summary>
    /// CNC frezala za kanele glede na debelino
    /// </summary>
    public class RouterThkTable : List<RouterThk>
    {
        public RouterThkTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// doloci tool za frezo za kanele glede na podano debelino kosa
        /// </summary>
        /// <param name="thk">debelina kosa</param>
        /// <returns>tool za frezo za kanele iz tabele tool</returns>
        public string GetRouter(double thk)
        {
            // Rows must be sorted by rising ToThk. The first row with thk <= ToThk wins, and a
            // thicker piece falls through to the last row. An empty table gives null.
            RouterThk rt = new RouterThk();
            foreach (RouterThk r in this)
            {
                rt = r;
                if (thk <= rt.ToThk)
                    break;
            }
            return rt.Tool;
        }
    }

    /// <summary>
    /// Preglednica vseh frezal za zaglubitev na sodo debeli plošči
    /// </summary>
    public class NutWidth
    {
        /// <summary>
        /// sirina
        /// </summary>
        [DisplayNameEx("ToWidth")]
        public double ToWidth { get; set; }
        [DisplayNameEx("Type")]
        public NutFalzTypes Type { get; set; }
        /// <summary>
        /// tool (iz tabele TOOL)
        /// </summary>
        [DisplayNameEx("Tool")]
        public string Tool { get; set; }

        public NutWidth()
        {
            // Defaults come from the global settings, when they exist, so a new row starts with
            // the groove tool and the Router type.
            if (Cnc.Settings != null)
            {
                this.Tool = Cnc.Settings.NutTool;
                this.Type = NutFalzTypes.Router;
            }
        }
    }

    /// <summary>
    /// Seznam vseh frezal za zaglubitev na sodo debeli plošči
    /// </summary>
    public class NutWidthTable : List<NutWidth>
    {
        public NutWidthTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// doloci frezalo za sodo debelo plosco glede na podano sirino
        /// </summary>
        /// <param name="wid">sirina</param>
        /// <returns>vnos iz tabele</returns>
        public NutWidth GetNutWidth(double wid)
        {
            // The boundary is exclusive, unlike GetRouter: with a row ToWidth 8, a width of 8 goes
            // on to the next row. A width above every row takes the last row, and an empty table
            // gives a new default row.
            NutWidth nut = new NutWidth();
            foreach (NutWidth n in this)
            {
                nut = n;
                if (wid < nut.ToWidth)
                    break;
            }
            return nut;
        }
    }

    /// <summary>
    /// Seznam vseh frezal za lute.
    /// </summary>
    public class FalzWidthTable : List<NutWidth>
    {
        public FalzWidthTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// doloci frezalo za lute glede na podano sirino
        /// </summary>
        /// <param name="wid">sirina</param>
        /// <returns>vnos iz tabele</returns>
        public NutWidth GetFalzWidth(double wid)
        {
            // Uses the same rule as GetNutWidth: rows sorted by rising width, an exclusive
            // boundary, and the last row used for wider rebates.
            NutWidth falz = new NutWidth();
            foreach (NutWidth f in this)
            {
                falz = f;
                if (wid < falz.ToWidth)
                    break;
            }
            return falz;
        }
    }
}
