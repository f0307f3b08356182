using System.Windows;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// CNC Router
    /// </summary>
    public class Router
    {
        /// <summary>
        /// interna id frezala v tabeli
        /// </summary>
        [DisplayNameEx("Key")]
        public string Key { get; set; }

        /// <summary>
        /// opis frezala
        /// </summary>
        [DisplayNameEx("Desc")]
        public string Desc { get; set; }

        /// <summary>
        /// premer frezala
        /// </summary>
        [DisplayNameEx("Dia")]
        public double Dia { get; set; }

        /// <summary>
        /// obrati / min vretena
        /// </summary>
        public double S { get; set; }

        /// <summary>
        /// hitrost frezanja
        /// </summary>
        public double V { get; set; }

        /// <summary>
        /// hitrost frezanja po Z pri vbadanju
        /// </summary>
        public double VZ { get; set; }

        /// <summary>
        /// dolzina delovnega dela frezala
        /// </summary>
        [DisplayNameEx("Length")]
        public double Length { get; set; }

        /// <summary>
        /// najvecja mozna globina frezanja
        /// </summary>
        [DisplayNameEx("WorkLen")]
        public double WorkLen { get; set; }

        /// <summary>
        /// globina faze ene prehoda
        /// </summary>
        [DisplayNameEx("StepDep") ]
        public double StepDep { get; set; }

        /// <summary>
        /// oznaka materiala iz tabele MATERIAL
        /// </summary>
        [DisplayNameEx("Material") ]
        public string Material { get; set; }

        /// <summary>
        /// tip frezala
        /// </summary>
        [DisplayNameEx("RouterType")]
        public RouterTypes RouterType { get; set; }

        /// <summary>
        /// ali gre za eno plat ali za obe
        /// </summary>
        [DisplayNameEx("SideType")]
        public RouterSides SideType { get; set; }

        [DisplayNameEx("Direction")]
        public RouterDirections Direction { get; set; }

        /// <summary>
        /// Key starts as "" so that a missing router read through the indexer has a non-null key.
        /// </summary>
        public Router()
        {
            Key = "";
        }

        public Router(string key, string desc, double dia)
        {
            Key = key;
            Desc = desc;
            Dia = dia;
        }

        public Router(string key, string desc, double dia, double s, double v, double vz)
        {
            Key = key;
            Desc = desc;
            Dia = dia;
            S = s;
            V = v;
            VZ = vz;
        }

        public override string ToString()
        {
            // Used as the text shown for the router, for example "F1 : Spiral - Dia: 8 mm - Len:
            // 30 mm".
            return Key + " : " + Desc + " - Dia: " + Dia.ToString() + " mm - Len: " + Length.ToString() + " mm";
        }
    }

    /// <summary>
    /// seznam frezal
    /// </summary>
    public class RouterTable : List<Router>
    {
        public RouterTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// dobi frezalo po imenu
        /// </summary>
        /// <param name="name">key oz. interna id frezala v tabeli</param>
        /// <returns></returns>
        public Router this[string name]
        {
            get
            {
                // Returns the first router whose Key matches. If none does, a new empty Router is
                // returned instead of null.
                Router res = this.FirstOrDefault(r => r.Key == name);
                if (res == null)
                    return new Router();
                return res;
            }
        }
    }
}
