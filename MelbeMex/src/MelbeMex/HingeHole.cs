/*
 * Keeps the width and height offsets, depth and diameter of one hinge hole. MaterialHinge builds
 * these from HoleData1 and writes OffW and OffH back to MH_DOUBLE1 and MH_DOUBLE2.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    [Serializable]
    public class HingeHole
    {
        public double OffW { get; set; }
        public double OffH { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }

        public HingeHole()
        {
        }

        public HingeHole(double offW, double offH, double dep, double dia)
        {
            OffW = offW;
            OffH = offH;
            Dep = dep;
            Dia = dia;
        }
    }
}
