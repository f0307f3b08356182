using AlsaZo;

namespace ElvoRix
{
    /// <summary>
    /// Barva, ki se da v obliki xml.
    /// </summary>
    public class XmlColor
    {
        /// <summary>
        /// Zapakirana vrednost v obliki: [A]#[RRGGBB].
        /// <para>Npr. 255#FF0000 pomeni celo neprozorno rdečo barvo.</para>
        /// <para>"###" pomeni nedefinirano barvo.</para>
        /// </summary>
        public string col { get; set; }

        /// <summary>
        /// Ustvari novo barvo.
        /// </summary>
        public XmlColor()
        {
            // "###" is the marker for an undefined colour, as described in the comment on col.
            col = "###";
        }
    }

    /// <summary>
    /// Wrapper, ki resnico o barvah pove xml serijalizatorju.
    /// </summary>
    public class Colour
    {
        /// <summary>
        /// Ne serializiran .NET color.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color Col;
        
        /// <summary>
        /// Serializran XML  color.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(
          System.ComponentModel.EditorBrowsableState.Never)]
        public string XmlColor
        {
            get
            {
                // The alpha is written as a decimal number in front of the HTML form from
                // ColorTranslator, for example 255 and #FF0000 give "255#FF0000".
                return Col.A.ToString() + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(Col.ToArgb()));
            }
            set
            {
                string str = value;
                // A '#' is appended when missing so that Split always yields at least two parts.
                // For example "128" becomes ["128", ""].
                if (!str.Contains("#")) str = str + "#";
                string[] spl = str.Split('#');
                // An empty alpha becomes 0, meaning fully transparent, and an empty colour part
                // becomes black. So "#" parses to alpha 0 and black.
                if (spl[0] == "") spl[0] = "0";
                if (spl[1] == "") spl[1] = "000000";
                // int.Parse and FromHtml throw on malformed parts, and an alpha outside 0–255 is
                // rejected by FromArgb.
                Col = System.Drawing.Color.FromArgb(int.Parse(spl[0]), System.Drawing.ColorTranslator.FromHtml("#" + spl[1]));
            }

        }

        /// <summary>
        /// Ustvari novo barvo.
        /// </summary>
        public Colour()
        {
            // The default is opaque black, not the undefined colour.
            Col = System.Drawing.Color.FromArgb(255, 0, 0, 0);
        }


        /// <summary>
        /// Ustvari barvo z vnaprej določeno vrednostjo.
        /// </summary>
        /// <param name="c">Vrednost barve.</param>
        public Colour(System.Drawing.Color c)
        {
            // Rebuilding from the components drops any named-colour identity, so equality tests
            // later compare plain ARGB values.
            Col = System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// String reprezentacija barve.
        /// </summary>
        /// <returns>String v obliki n: [R, G, B] ali ### če barva ni definirana.
        /// Če barva nima predstavnika v MegaCAD, je n v narekovajih.
        /// </returns>
        public override string ToString()
        {
            // The undefined colour is checked first so it prints as "###" instead of a palette
            // index.
            if (Col == Megacad.Call.InvalidColor())
                return "###";            

            string ret;
            ret = Megacad.Call.RGBtoMCcol(Col).ToString();
            // The index is quoted when it does not reproduce the exact RGB, for example "\"7\":
            // [1, 2, 3]".
            if (!IsMegaCADcolor()) //negeneric
                ret = "\"" + ret + "\"";

            return ret + ": [" + Col.R + ", " + Col.G + ", " + Col.B + "]";
        }
        
        /// <summary>
        /// Parsanje barve iz stringa.
        /// </summary>
        /// <param name="str">Niz v obliki n: [R, G, B].</param>
        /// <returns>Vrne ustrezno barvo, ali napako.</returns>
        public static Colour Parse(string str)
        {
            // Only the text after the first ':' is used, so a quoted or plain index before it is
            // ignored. Input without ':' throws.
            string[] parts = str.Split(':');
            string rgbText = parts[1];

            rgbText = rgbText.Trim();
            // Strips the brackets by dropping the first and last character after trimming, for
            // example "[255, 0, 0]" becomes "255, 0, 0".
            string rgbList = rgbText.Substring(1, rgbText.Length-2);
            string[] rgb = rgbList.Split(',');

            // Alpha is always set to 255, so transparency and the undefined colour are not
            // restored by Parse.
            return new Colour(System.Drawing.Color.FromArgb(255, int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2])));
        }
        
        /// <summary>
        /// Ali barva ni definirana, MegaCAD jo mora nastaviti sam.
        /// </summary>
        public bool IsDefault()
        {
            return Col == Megacad.Call.InvalidColor();
        }

        /// <summary>
        /// Če ima barva ustrezen predstavnik v megacadu.
        /// </summary>
        /// <returns>Vrne true v primeru primerne barve.</returns>
        public bool IsMegaCADcolor()
        {
            // Round-trips through the MegaCAD palette and compares only R, G and B, so alpha never
            // affects the result.
            System.Drawing.Color c = Megacad.Call.MCcoltoRGB(Megacad.Call.RGBtoMCcol(Col));
            if (Col.R != c.R) return false;
            if (Col.B != c.B) return false;
            if (Col.G != c.G) return false;
            return true;
        }

        /// <summary>
        /// Dodeli vrednosti barve (<b>brez prozornosti</b>) od drugodi.
        /// </summary>
        public void AssignFrom(Colour col)
        {
            // Copies the RGB and forces alpha to 255, so an undefined source colour is not carried
            // over as undefined.
            this.Col = System.Drawing.Color.FromArgb(255, col.Col);
        }

        
    }

}
