/*
 * Reads a space-separated string of key=value tokens into one SP mode number and four doubles, and
 * writes them back out in the same token form. Parse sets the starting SP from the rahmen flag and
 * then overwrites a field for each key it recognizes. ToString always writes SP but writes each
 * double only when it is positive.
 */
using VelraLin;
using System;
using System.Data.SqlTypes;

namespace MelbeMex
{
    public class ObdevanCncPar
    {
        public int SP { get; set; }
        public double OS1 { get; set; }
        public double OS2 { get; set; }
        public double NS { get; set; }
        public double VisPrec { get; set; }
        public ObdevanCncPar()
        {

        }
        /// <summary>
        /// Unknown keys are ignored, and a key that appears more than once keeps its last value.
        /// Without an SP token, SP stays 2 when rahmen is set and 0 otherwise.
        /// </summary>
        public static ObdevanCncPar Parse(string data, bool rahmen=false)
        {
            ObdevanCncPar par = new ObdevanCncPar();
            if (rahmen)
            {
                par.SP = 2;
            }
            else
            {
                par.SP = 0;
            }
            foreach (string s in data.Split(' '))
            {
                if (s.Split('=')[0] == "SP")
                {
                    string sp = s.Split('=')[1];
                    // Both orders map to 1, and any other value, including "45_45", maps to 0.
                    if (sp == "90_45" || sp == "45_90")
                        par.SP = 1;
                    else if (sp == "90_90")
                        par.SP = 2;
                    else
                        par.SP = 0;
                }
                else if (s.Split('=')[0] == "OS1")
                {
                    par.OS1 =MtConvert.StrToFloatCC(s.Split('=')[1]);
                }
                else if (s.Split('=')[0] == "OS2")
                {
                    par.OS2 = MtConvert.StrToFloatCC(s.Split('=')[1]);
                }
                else if (s.Split('=')[0] == "NS")
                {
                    par.NS = MtConvert.StrToFloatCC(s.Split('=')[1]);
                }
                else if (s.Split('=')[0] == "VP")
                {
                    par.VisPrec = MtConvert.StrToFloatCC(s.Split('=')[1]);
                }
            }
            return par;
        }
        public override string ToString()
        {
            string SPs = string.Empty;
            string OS1s = string.Empty;
            string OS2s = string.Empty;
            string NSs = string.Empty;
            string VPs = string.Empty;
            SPs = "SP=";
            switch (SP)
            {
                case 0:
                    SPs += "45_45";
                    break;
                case 1:
                    SPs += "90_45";
                    break;
                case 2:
                    SPs += "90_90";
                    break;
                // An SP outside 0 to 2 produces a bare "SP=".
                default:
                    break;
            }
            if (OS1 > 0)
            {
                OS1s = " OS1=" + OS1.ToString();
            }
            if (OS2 > 0)
            {
                OS2s = " OS2=" + OS2.ToString();
            }
            if (NS > 0)
            {
                NSs = " NS=" + NS.ToString();
            }
            if (VisPrec > 0)
            {
                VPs = " VP=" + VisPrec.ToString();
            }
            // For example, SP=1 and OS1=2.5 with the other values at 0 gives "SP=90_45 OS1=2.5",
            // so zero or negative values are dropped on a round trip.
            return string.Format("{0}{1}{2}{3}{4}", SPs, OS1s, OS2s, NSs, VPs);
        }
    }
}
