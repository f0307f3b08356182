/*
 * Holds the width and height offsets, depth and diameter of one mounting hole as a serializable
 * value. It has the same fields as HingeHole and no logic beyond its constructors.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    [Serializable]
    public class MountingHole
    {
        public double OffW { get; set; }
        public double OffH { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }

        public MountingHole()
        {
        }

        public MountingHole(double offW, double offH, double dep, double dia)
        {
            OffW = offW;
            OffH = offH;
            Dep = dep;
            Dia = dia;
        }
    }
}
