/*
 * Keeps the drill table of a CNC setup and answers lookups by diameter, type letter and tool
 * number. Type letters drive the matching: "HC" entries are told apart from all others, while "S",
 * "N" and "G" are tied to VerModes values in the verification and tool-number lookups. Diameter
 * comparisons differ between methods: some round both values to five decimals, some round only the
 * requested value to one decimal, and GetPenDep does not round. Static helpers count the entries
 * of comma-separated tool lists, keep only entries spaced to match a travel distance, or take the
 * first few.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// CNC Sveder
    /// </summary>
    public class Drill
    {
        /// <summary>
        /// premer orodja
        /// </summary>
        [DisplayNameEx("Dia")]
        public double Dia { get; set; }

        /// <summary>
        /// tip orodja
        /// </summary>
        [DisplayNameEx("Type")]
        public string Type { get; set; }

        /// <summary>
        /// key orodja iz tabele DRIL
        /// </summary>
        [DisplayNameEx("Number")]
        public string Number { get; set; }

        /// <summary>
        /// smer sveder 
        /// </summary>
        [DisplayNameEx("Direction")]
        public string Direction { get; set; }

        /// <summary>
        /// obrati/min
        /// </summary>
        public double S { get; set; }

        /// <summary>
        /// referencna hitrost pri podajanju svedra za obdelavo zaglubine
        /// </summary>
        public double VZ { get; set; }

        /// <summary>
        /// dolzina delovnega dela svedra
        /// </summary>
        [DisplayNameEx("Length")]
        public double Length { get; set; }

        /// <summary>
        /// Dodana globina na katero se sveder spusti pred obdelavo
        /// </summary>
        [DisplayNameEx("PenDep")]
        public double PenDep { get; set; }

        /// <summary>
        /// Dodan tip skladisca za posamezen sveder ce je geom-set = 1
        /// </summary>
        [DisplayNameEx("Table")]
        public string Table { get; set; }

        public Drill()
        {
        }

        public Drill(double dia)
        {
            Dia = dia;
        }

        public Drill(double dia, string type, string number, double s, double vz)
        {
            Dia = dia;
            Type = type;
            Number = number;
            S = s;
            VZ = vz;
        }

        /// <summary>
        /// Only Dia, Number (as Key), S and VZ are copied into the new Router; Length, PenDep and
        /// every router-only setting keep their defaults.
        /// </summary>
        internal Router ToRouter()
        {
            return new Router()
            {
                Dia = this.Dia,
                Key = this.Number,
                S = this.S,
                VZ = this.VZ
            };
        }
    }

    /// <summary>
    /// seznam svedrov
    /// </summary>
    public class DrillTable : List<Drill>
    {
        public DrillTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList","Click for the list ->");
        }

        /// <summary>
        /// preveri ce gre za sveder
        /// </summary>
        /// <param name="dia">premer</param>
        /// <returns>true, ce gre za sveder</returns>
        public bool IsSveder(double dia)
        {
            // A null Type counts as empty; any drill matching to five decimals whose trimmed Type
            // is not "HC" makes the result true.
            foreach (Drill drill in this)
            {
                double d = drill.Dia;
                string t = drill.Type;
                if (t == null)
                    t = "";
                if (Math.Round(dia, 5) == Math.Round(d, 5) && t.Trim() != "HC")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The requested diameter is rounded to one decimal and the stored one to five, so 8.04
        /// becomes 8.0 and matches an 8.0 entry; only entries whose trimmed Type is "HC" count.
        /// </summary>
        public bool IsHorC(double dia)
        {
            foreach (Drill drill in this)
            {
                double d = drill.Dia;
                string t = drill.Type;
                if (t == null)
                    t = "";
                if (Math.Round(dia, 1) == Math.Round(d, 5) && t.Trim() == "HC")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Changes ver_modus only to Normal, and only when no drill of this diameter has an empty
        /// or "S" type; otherwise the caller's value is kept.
        /// </summary>
        public void CheckVerModusS(double dia, ref VerModes ver_modus)
        {
            Drill drill = (from d in this
                           where d.Dia.Round(5) == dia.Round(5) && (string.IsNullOrEmpty(d.Type) || d.Type == "S")
                           select d).FirstOrDefault();
            if (drill == null)
                ver_modus = VerModes.Normal;
        }

        /// <summary>
        /// Sets ver_modus to Penetrated only when the diameter has no drill of empty or "N" type
        /// but has one of type "S"; in every other case it is left unchanged.
        /// </summary>
        public void CheckVerModusN(double dia, ref VerModes ver_modus)
        {
            Drill drill = (from d in this
                           where d.Dia.Round(5) == dia.Round(5) && (string.IsNullOrEmpty(d.Type) || d.Type == "N")
                           select d).FirstOrDefault();
            if (drill == null)
            {
                drill = (from d in this
                         where d.Dia.Round(5) == dia.Round(5) && d.Type == "S"
                         select d).FirstOrDefault();
                if (drill != null)
                    ver_modus = VerModes.Penetrated;
            }
        }

        /// <summary>
        /// dobi id sveder pri dolocenem premeru in tipu
        /// </summary>
        /// <param name="dia">premer</param>
        /// <param name="type">tip</param>
        /// <returns>key</returns>
        internal string GetToolNr(double dia, string type)
        {
            foreach (Drill drill in this)
            {
                // The requested diameter is rounded to one decimal and compared exactly with the
                // stored Dia; type is upper-cased and trimmed but the stored Type is not, and a
                // null type throws NullReferenceException.
                if (Math.Round(dia, 1) == drill.Dia && drill.Type == type.ToUpper().Trim())
                    return drill.Number;
            }
            return "";
        }

        internal string GetToolNr(MtcHole hole)
        {
            foreach (Drill drill in this)
            {
                // Drills without a Type are skipped. "S" maps to Penetrated, "G" to Countersink
                // and any other letter to Normal; the hole matches when its diameter rounded to
                // one decimal equals Dia and its ver_modus equals that mode.
                if (!string.IsNullOrEmpty(drill.Type))
                {
                    try
                    {
                        VerModes ver_modus = VerModes.Normal;
                        if (drill.Type == "S")
                            ver_modus = VerModes.Penetrated;
                        else if (drill.Type == "G")
                            ver_modus = VerModes.Countersink;
                        if (Math.Round(hole.dia, 1) == drill.Dia && ver_modus == hole.ver_modus)
                            return drill.Number;
                    }
                    catch
                    {
                        // An exception in any comparison ends the whole search with "" instead of
                        // trying later drills.
                        return "";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// dobi sveder pri dolocenem premeru in tipu
        /// </summary>
        /// <param name="dia">premer</param>
        /// <param name="type">tip</param>
        /// <returns>sveder</returns>
        internal Drill GetDrill(double dia, string type)
        {
            foreach (Drill drill in this)
            {
                if (Math.Round(dia, 1) == drill.Dia && drill.Type == type.ToUpper().Trim())
                    return drill;
            }
            // Never returns null: with no match the caller gets a new Drill with zero Dia and null
            // strings.
            return new Drill();
        }

        public Drill this[string name]
        {
            get
            {
                // A null or empty name, or no drill with that Number, yields a new empty Drill
                // rather than null.
                if (string.IsNullOrEmpty(name))
                    return new Drill();
                Drill res = this.FirstOrDefault(r => r.Number == name);
                if (res == null)
                    return new Drill();
                return res;
            }
        }

        /// <summary>
        /// Vrne stevilo orodij v loceni s vejco v enem stringu (obr. obdelave)
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        public static int GetNoTools(string tool)
        {
            if (string.IsNullOrEmpty(tool))
                return 0;
            // Empty pieces count too, so "1,,2" gives 3.
            string[] a = tool.Split(',');
            return a.Length;
        }

        /// <summary>
        /// Popravi nabor vrtanj v lineah, ce je vec frezanj, da upostevajo ali od leve na desno ali narobe (obr. 71 in 75)
        /// </summary>
        /// <param name="tool">nabor vrtanj</param>
        /// <param name="dx">frezanja na x osi</param>
        /// <param name="dy">frezanja na y osi</param>
        /// <returns></returns>
        public static string GetChosenTools(string tool, double dx, double dy)
        {
            int a = 0, b = 0;
            string ret = "";
            string[] x = tool.Split(',');
            List<string> list = x.ToList();
            // Filtering happens only when one offset is zero: the first entry is always kept, and
            // each later one stays only if its gap to the last kept entry times 32 equals the
            // nonzero offset. Example: "1,2,3,5" with dx 64, dy 0 drops 2 (32), keeps 3 (64) and 5
            // (64), giving "1,3,5". With both offsets zero only repeats of the first value
            // survive.
            if (dy == 0 || dx == 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (i == 0)
                        a = MtConvert.StrToIntDef(list[i], 0);
                    else
                    {
                        b = MtConvert.StrToIntDef(list[i], 0);
                        double dd;
                        if (dx == 0)
                            dd = dy;
                        else
                            dd = dx;
                        if ((Math.Abs(b - a) * 32) != dd)
                        {
                            list.RemoveAt(i);
                            // Stepping back keeps i on the entry that moved into the removed slot.
                            i--;
                        }
                        else
                            a = b;
                    }
                }
                ret = string.Join(",", list);
            }
            else
                ret = tool.Parse(',', 0);
            return ret;
        }

        public static string GetPartialTool(string tool, int res)
        {
            string ret = "";
            string[] x = tool.Split(',');
            // Joins the first res entries with commas, so "4,5,6" with res 2 gives "4,5"; res of
            // zero or less gives "", and res above the entry count throws
            // IndexOutOfRangeException.
            for (int i = 0; i < res; i++)
            {
                ret += x[i];
                if (i < res - 1)
                    ret += ",";
            }
            return ret;
        }

        internal double GetPenDep(double dia)
        {
            // The diameter must match exactly, without rounding; drills with PenDep 0 are ignored,
            // and 0 is returned when no drill qualifies.
            Drill drill = (from d in this
                           where d.Dia == dia && d.PenDep != 0
                           select d).FirstOrDefault();
            if (drill == null)
                return 0;
            return drill.PenDep;
        }
    }
}
