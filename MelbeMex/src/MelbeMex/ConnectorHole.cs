/*
 * Stores the length and width offsets, depth, diameter and type code of one connector hole as a
 * serializable value object.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    [Serializable]
    public class ConnectorHole
    {
        public double OffL { get; set; }
        public double OffW { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// A hole created without arguments starts with Type "V". The other constructor takes the
        /// type as passed, including null.
        /// </summary>
        public ConnectorHole()
        {
            Type = "V";
        }

        public ConnectorHole(double offL, double offW, double dep, double dia, string type)
        {
            OffL = offL;
            OffW = offW;
            Dep = dep;
            Dia = dia;
            Type = type;
        }
    }
}
