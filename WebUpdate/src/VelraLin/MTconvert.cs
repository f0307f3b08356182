/*
 * Converts between text and numbers, booleans and angles. The parsers share one pattern: null,
 * empty or "0" returns zero or false before any parsing, and a failed parse returns the caller's
 * default. Formatting and StrToFloatDef use the invariant culture. StrToFloatCC, StrToIntDef and
 * StrToUIntDef use the current culture, and StrToFloatMoneyDef uses sl-SI.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace VelraLin
{
    public static class MtConvert
    {
        public static string FormatUni(double val)
        {
            return FormatUni(val, 1);
        }

        /// <summary>
        /// Builds a pattern of one '#' per loop step, so 2 gives "0.##": 3.14159 becomes "3.14" and
        /// 3.0 becomes "3", because trailing zeros are dropped. The count is a double, so 1.5 also
        /// gives two '#'.
        /// </summary>
        public static string FormatUni(double val, double decimalPlaces)
        {
            string decFormat = "0.";
            for (int i = 0; i < decimalPlaces; i++)
            {
                decFormat += "#";
            }

            return val.ToString(decFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes true as "1" and false as "0".
        /// </summary>
        public static string FormatUni(bool val)
        {
            return Convert.ToInt16(val).ToString();
        }

        public static double StrToFloat(string val)
        {
            return StrToFloatDef(val, 0);
        }

        public static double StrToFloatDef(string val, double defVal)
        {
            // Null or empty input returns 0 whatever defVal is; only a failed parse reaches
            // defVal.
            if (string.IsNullOrEmpty(val))
            {
                return 0;
            }

            if (val == "0")
            {
                return 0;
            }

            try
            {
                return double.Parse(val, CultureInfo.InvariantCulture);
            }
            catch
            {
                return defVal;
            }
        }

        public static double StrToFloatCC(string val, double defVal)
        {
            if (string.IsNullOrEmpty(val))
            {
                return 0;
            }

            if (val == "0")
            {
                return 0;
            }

            try
            {
                // Parses with the current culture, so under a comma-decimal culture "1,5" reads as
                // 1.5.
                return double.Parse(val);
            }
            catch
            {
                return defVal;
            }
        }

        public static double StrToFloatCC(string val)
        {
            return StrToFloatCC(val, 0.0);
        }

        public static double StrToFloatMoneyDef(string val, double defVal)
        {
            try
            {
                // Null makes Parse throw, so it yields defVal.
                return double.Parse(val, CultureInfo.GetCultureInfo("sl-SI"));
            }
            catch
            {
                return defVal;
            }
        }

        public static int StrToInt(string val)
        {
            return StrToIntDef(val, 0);
        }

        public static int StrToIntDef(string val, int defVal)
        {
            if (string.IsNullOrEmpty(val))
            {
                return 0;
            }

            if (val == "0")
            {
                return 0;
            }

            try
            {
                return int.Parse(val);
            }
            catch
            {
                return defVal;
            }
        }

        /// <summary>
        /// A negative value such as "-1" fails uint.Parse and returns defVal.
        /// </summary>
        public static uint StrToUIntDef(string val, uint defVal)
        {
            if (string.IsNullOrEmpty(val))
            {
                return 0;
            }

            if (val == "0")
            {
                return 0;
            }

            try
            {
                return uint.Parse(val);
            }
            catch
            {
                return defVal;
            }
        }

        public static bool StrToBool(string val)
        {
            return StrToBool(val, false);
        }

        /// <summary>
        /// Checks run in order: empty or "0" gives false, "1" gives true, then "true" or "false" in
        /// any case. Any other integer gives true unless it is zero, so "2" and "-1" are true.
        /// Empty input gives false whatever defVal is.
        /// </summary>
        public static bool StrToBool(string val, bool defVal)
        {
            if (string.IsNullOrEmpty(val))
            {
                return false;
            }

            if (val == "0")
            {
                return false;
            }

            if (val == "1")
            {
                return true;
            }

            if (val.ToLower() == "true")
            {
                return true;
            }
            if (val.ToLower() == "false")
            {
                return false;
            }
           
            try
            {
                return Convert.ToBoolean(int.Parse(val));
            }
            catch
            {
                return defVal;
            }
        }

        public static string BoolToStr(bool val)
        {
            return Convert.ToInt16(val).ToString();
        }

        public static double DegToRad(double ang)
        {
            // The factor is π/180, so 90 gives about 1.5708.
            return 0.017453292519943295 * ang;
        }

        public static double RadToDeg(double ang)
        {
            return 180 * ang / Math.PI;
        }

        /// <summary>
        /// Adds the separator only once memo is non-empty. So ["", "a"] gives "a", while ["a", "",
        /// "b"] keeps its blank middle line.
        /// </summary>
        public static string ToFRmemo(List<string> list)
        {
            string memo = "";
            foreach (string line in list)
            {
                if (memo != "") memo += Environment.NewLine;
                memo += line;
            }
            return memo;
        }
    }
}
