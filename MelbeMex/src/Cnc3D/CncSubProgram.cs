using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;

using VelraLin.LanguageSupport;
using VelraLin;
using MelbeMex;

namespace Cnc3D
{
    /// <summary>
    /// CNC programi za izvršitev posameznih obdelav, sestavljeni so iz premera, globine, imena in opisa
    /// </summary>
    public class SubProgram
    {
        /// <summary>
        /// premer luknje
        /// </summary>
        [DisplayNameEx("Dia")]
        public double Dia { get; set; }

        /// <summary>
        /// max globina luknje
        /// </summary>
        [DisplayNameEx("Dep")]
        public double Dep { get; set; }

        /// <summary>
        /// NAME
        /// </summary>
        [DisplayNameEx("Name") ]
        public string Name { get; set; }

        /// <summary>
        /// opis
        /// </summary>
        [DisplayNameEx("Comment") ]
        public string Comment { get; set; }

        public SubProgram()
            : base()
        {
        }

        public SubProgram(double dia, double dep, string name, string comment)
            : base()
        {
            Dia = dia;
            Dep = dep;
            Name = name;
            Comment = comment;
        }
    }

    /// <summary>
    /// seznam vseh CNC programov
    /// </summary>
    public class SubProgramTable : List<SubProgram>
    {
        public SubProgramTable()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// poisce NAME programa po premeru in globini
        /// </summary>
        /// <param name="dia">PREMER</param>
        /// <param name="dep">GLOBINA</param>
        /// <returns></returns>
        public string FindSubProgram(double dia, double dep)
        {
            // Diameter and depth must match exactly, with no rounding and no nearest value. The
            // first match wins, and a missing program or a null name gives "".
            SubProgram prg = this.FirstOrDefault(p => p.Dia == dia && p.Dep == dep);
            if (prg == null)
                return "";
            string name = prg.Name;
            if (name == null)
                name = "";
            return name;
        }

        /// <summary>
        /// Doda podprogram v tabelo, če še tam ni
        /// </summary>
        /// <param name="prg"></param>
        public void Add(SubProgram prg)
        {
            // This hides List.Add, so it applies only when called through a SubProgramTable
            // reference. A second program with the same diameter and depth is silently ignored.
            SubProgram prg1 = this.FirstOrDefault(p => p.Dia == prg.Dia && p.Dep == prg.Dep);
            if (prg1 == null)
                base.Add(prg);
        }
    }
}
