/*
 * Round defaults to five decimals and uses Math.Round's round-half-to-even rule; FormatUni passes
 * its arguments to MtConvert.
 */
using System;

namespace VelraLin
{
    public static class DoubleExtension
    {
        public static double Round(this double value, int decimals = 5)
        {
            return Math.Round(value, decimals);
        }

        public static string FormatUni(this double value, int decimals = 1)
        {
            return MtConvert.FormatUni(value, decimals);
        }
    }
}
