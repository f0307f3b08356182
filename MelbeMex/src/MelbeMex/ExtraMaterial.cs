namespace MelbeMex
{
    using System;
    using VelraLin;
    using VelraLin.LanguageSupport;

    /// <summary>
    /// Subobjekt objekta Element
    /// </summary>
    public class ExtraMaterial
    {
        /// <summary>
        /// Šifra materiala
        /// </summary>
        [DisplayNameEx("Material")]
        public string MatKey { get; set; }

        /// <summary>
        /// Opis materiala
        /// </summary>
        [DisplayNameEx("Opis")]
        public string MatDesc { get; set; }

        /// <summary>
        /// Količina
        /// </summary>
        [DisplayNameEx("Količina")]
        public double Qty { get; set; }

        /// <summary>
        /// Material se doda avtomatsko sam programsko
        /// </summary>
        public int Auto { get; set; }

        /// <summary>
        /// Material vgradimo v proces za žaganje ali izrez
        /// </summary>
        [DisplayNameEx("Vgradnja")]
        public int Vgradnja { get; set; }

        /// <summary>
        /// Tip izdelka pri ekstra materialu
        /// </summary>
        [DisplayNameEx("Tip")]
        public string Lay { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtraMaterial()
        {
            // Every new instance starts with the type "SO", which Parse keeps when the input has
            // fewer than five fields.
            this.Lay = "SO";
        }

        /// <summary>
        /// Pretvorba ekstra materiala
        /// </summary>
        public override string ToString()
        {
            // Fields are joined with '|' in the order that Parse reads them; a MatKey or Lay
            // containing '|' would shift the fields after it.
            return this.MatKey + "|" + 
                   MtConvert.FormatUni(this.Qty) + "|" +
                   MtConvert.FormatUni(this.Auto) + "|" +
                   MtConvert.FormatUni(this.Vgradnja) + "|" +
                   this.Lay;
        }

        /// <summary>
        /// Parsiranje ekstra materiala
        /// </summary>
        public static ExtraMaterial Parse(string str)
        {
            // Only an empty string returns null; a null argument is not checked here and reaches
            // Split.
            if (str == "")
            {
                return null;
            }

            // Split never returns null, so the check below never triggers.
            string[] sep = str.Split('|');

            if (sep == null)
            {
                return null;
            }

            ExtraMaterial gm = new ExtraMaterial();

            // Missing trailing fields keep their defaults; for "M1|2.5" Qty becomes 2.5 while Auto
            // and Vgradnja stay 0 and Lay stays "SO".
            if (sep.Length > 0)
            {
                gm.MatKey = sep[0];
            }

            if (sep.Length > 1)
            {
                // Qty is parsed with StrToFloat, whereas ToString writes it with FormatUni.
                gm.Qty = MtConvert.StrToFloat(sep[1]);
            }

            if (sep.Length > 2)
            {
                gm.Auto = MtConvert.StrToIntDef(sep[2], 0);
            }

            if (sep.Length > 3)
            {
                gm.Vgradnja = MtConvert.StrToIntDef(sep[3], 0);
            }

            if (sep.Length > 4)
            {
                gm.Lay = sep[4];
            }

            return gm;
        }
    }
}
