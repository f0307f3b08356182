using System;
using System.Windows;
using System.Collections.Generic;
using System.Drawing.Design;
using VelraLin.LanguageSupport;
using ElvoRix;
using System.Linq;

namespace Cnc3D
{
    /// <summary>
    /// Shows the saw type flag as two texts instead of true/false. The strings are read from the
    /// language resources, with fallbacks when missing.
    /// </summary>
    public class SawTypeConverter : MyBooleanConverter
    {
        public SawTypeConverter()
            : base()
        {
            falseStr = LangSupp.MTpro.LoadString("SawTypeFalse", "Sredina do konca");
            trueStr = LangSupp.MTpro.LoadString("SawTypeTrue", "Rob do konca");
        }
    }

    /// <summary>
    /// CNC Sag
    /// </summary>
    public class Saw
    {
        /// <summary>
        /// tip zage (X, Y, PO, GO, KC)
        /// </summary>
        [DisplayNameEx("Type")]
        public SawTypes Type { get; set; }

        /// <summary>
        /// debelina zage
        /// </summary>
        [DisplayNameEx("Thk")]
        public double Thk { get; set; }

        /// <summary>
        /// premer zage
        /// </summary>
        [DisplayNameEx("Dia")]
        public double Dia { get; set; }

        /// <summary>
        /// oznaka rezkarja iz tabele TOOL
        /// </summary>
        [DisplayNameEx("Tool")]
        public string Tool { get; set; }

        /// <summary>
        /// obrati / min vretena
        /// </summary>
        public double S { get; set; }

        /// <summary>
        /// hitrost vbadane zage
        /// </summary>
        public double V { get; set; }

        /// <summary>
        /// hitrost frezanja po Z pri vbadanju
        /// </summary>
        public double VZ { get; set; }

        /// <summary>
        /// spodnja meja dovoljenega premera sage
        /// </summary>
        [DisplayNameEx("LimMin")]
        public double LimMin { get; set; }

        /// <summary>
        /// zgornja meja dovoljenega premera sage
        /// </summary>
        [DisplayNameEx("LimMax")]
        public double LimMax { get; set; }

        [DisplayNameEx("Direction")]
        public RouterDirections Direction { get; set; }

        /// <summary>
        /// Tool starts as "" so that the empty Saw returned when no match is found has a non-null
        /// tool.
        /// </summary>
        public Saw()
        {
            Tool = "";
        }

        public Saw(SawTypes type, string tool, double thk, double dia)
        {
            Type = type;
            Tool = tool;
            Thk = thk;
            Dia = dia;
        }
    }

    /// <summary>
    /// seznam sag
    /// </summary>
    public class SawTable : List<Saw>
    {
        public SawTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// doloci zago za X
        /// </summary>
        /// <param name="y">razdalja - koordinata y</param>
        /// <param name="nutWid">sirina nuta</param>
        /// <param name="type">tip zage</param>
        /// <returns></returns>
        public Saw GetXsaw(double y = 0, double nutWid = 0, ZagaTypes type = ZagaTypes.NUT)
        {
            // Thicker X saws are tried first. When a groove width is given for a groove cut, saws
            // thicker than the groove are skipped.
            List<Saw> xsaws = this.Where(s => s.Type == SawTypes.X).OrderByDescending(s=>s.Thk).ToList();
            foreach (Saw sa in xsaws)
            {
                if (nutWid != 0 && sa.Thk > nutWid && type == ZagaTypes.NUT)
                    continue;
                // A saw with no upper limit, or any saw when y is 0, is taken without checking the
                // range. The range check includes both ends.
                if (sa.LimMax == 0 || y == 0)
                    return sa;
                if (y >= sa.LimMin && y <= sa.LimMax)
                    return sa;
            }
            // When nothing fits, a new empty Saw is returned instead of null.
            return new Saw();
        }

        /// <summary>
        /// doloci zago za Y, ki rezka na X ploskve
        /// </summary>
        /// <returns></returns>
        public Saw GetYsaw()
        {
            // Returns the first Y saw in list order, or a new empty Saw if there is none.
            foreach (Saw sa in this)
            {
                if (sa.Type == SawTypes.Y)
                    return sa;
            }
            return new Saw();
        }

        /// <summary>
        /// doloci zago za C, ki rezka na Z ploskve
        /// </summary>
        /// <returns></returns>
        public Saw GetCsaw()
        {
            foreach (Saw sa in this)
            {
                if (sa.Type == SawTypes.C)
                    return sa;
            }
            return new Saw();
        }
    }
}
