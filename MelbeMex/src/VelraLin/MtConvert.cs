/*
 * Conversions between strings and numbers, booleans, enum values and angles. Most parsers return 0
 * for null, empty or "0" input and their default when parsing throws. They differ in culture:
 * invariant, invariant with commas turned into points, the current culture, or sl-SI. mmToInch
 * writes millimetres as feet and inches with a fraction down to sixteenths.
 */
using System;
using System.Globalization;

namespace VelraLin
{
    public static class MtConvert
    {
        /// <summary>
        /// Decimal places for FormatUni.
        /// </summary>
        public const int DIGITS_1 = 1, DIGITS_2 = 2, DIGITS_4 = 4;

        /// <summary>
        /// The number of an enum member.
        /// </summary>
        public static int ToInt(Enum value)
        {
            return Convert.ToInt32(value);
        }

        public static string FormatUni(double val)
        {
            // Uses at most one decimal place.
            return FormatUni(val, 1);
        }

        /// <summary>
        /// winlib function: FormatUni
        /// </summary>
        public static string FormatUni(double val, double decimalPlaces)
        {
            string result;
            
            string f = "0.";
            // Builds "0." plus one # per place, so 2 gives "0.##": 3.14159 becomes "3.14" and 3.0
            // becomes "3". A fractional count is rounded up, since the loop runs while i is below
            // it.
            for (int i = 0; i < decimalPlaces; i++)
            {
                f += '#';
            }

            result = val.ToString(f, CultureInfo.InvariantCulture);

            return result;
        }

        /// <summary>
        /// winlib function: FormatUniBool
        /// </summary>
        public static string FormatUni(bool val)
        {
            // true gives "1", false gives "0".
            return Convert.ToInt16(val).ToString();
        }

        /// <summary>
        /// winlib function: mmToInch
        /// </summary>
        public static string mmToInch(decimal val)
        {
            // 1 inch = 25.4 mm      1 foot = 12 inch
            decimal inch = val / 25.4m;
            // foot is whole feet, truncated; feet is the whole inches left over after those feet.
            int foot = decimal.ToInt32(inch / 12);
            int feet = decimal.ToInt32(inch) - foot * 12;
            string strnum = "";

            int imenovalec = 1;
            bool stop = false;
            int dolzina = 16;
            decimal prviDel = inch - decimal.ToInt32(inch);
            int stPrvi = 0;
            // prviDel is below 1 in size, so prviDel % imenovalec equals prviDel, and the loop
            // stops early only when there is no fraction. Otherwise it reaches 16, where the
            // fraction is rounded rather than truncated.
            while (!stop && imenovalec < dolzina)
            {
                imenovalec = imenovalec * 2;
                if (imenovalec == dolzina)
                    stPrvi = Convert.ToInt32(prviDel * imenovalec);
                else
                    stPrvi = decimal.ToInt32(prviDel * imenovalec);
                stop = (prviDel % imenovalec) == 0;
            }
            if (stPrvi != 0)
            {
                // A fraction that rounds up to 16/16 adds one whole inch. Otherwise it is halved
                // down to lowest terms: 100 mm is 3.937 inches, 0.937 × 16 rounds to 15, giving
                // 0'- 3 15/16".
                if (stPrvi == imenovalec)
                {
                    feet = feet + 1;
                }
                else
                {
                    while ((stPrvi % 2 == 0) && (imenovalec % 2 == 0))
                    {
                        stPrvi = stPrvi / 2;
                        imenovalec = imenovalec / 2;
                    }
                    strnum = " " + stPrvi + "/" + imenovalec;
                }
            }

            return foot + "'- " + feet + strnum + "\"";
        }

        public static double StrToFloat(string val)
        {
            return StrToFloatDef(val, 0);
        }

        /// <summary>
        /// Parse string to double but using invariant culture
        /// winlib function: StrToFloatDef
        /// </summary>
        /// <param name="val">String to parse</param>
        /// <param name="defVal">Default value if the parse fails</param>
        /// <returns></returns>
        public static double StrToFloatDef(string val, double defVal)
        {
            // null, empty and "0" return 0 even when defVal differs; other text is parsed with the
            // invariant culture, so a point is the decimal separator.
            if (string.IsNullOrEmpty(val)) return 0;
            if (val == "0") return 0;
            try
            {
                return double.Parse(val, CultureInfo.InvariantCulture);
            }
            catch { return defVal; }
        }

        public static double SafeStrToFloat(string val, double defVal = 0)
        {
            if (string.IsNullOrEmpty(val)) return 0;
            if (val == "0") return 0;
            try
            {
                // Commas become points before parsing, so "2,5" reads as 2.5.
                val = val.Replace(",", ".");
                return double.Parse(val, CultureInfo.InvariantCulture);
            }
            catch { return defVal; }
        }

        public static double StrToFloatCC(string val, double defVal)
        {
            if (string.IsNullOrEmpty(val)) return 0;
            if (val == "0") return 0;
            try
            {
                // Parses with the current culture, so the decimal separator depends on the
                // machine's settings.
                return double.Parse(val);
            }
            catch { return defVal; }
        }

        public static double StrToFloatCC(string val)
        {
            return StrToFloatCC(val, 0);
        }

        /// <summary>
        /// Parse string to double using slovenia culture
        /// winlib function: StrToFloatMoneyDef
        /// </summary>
        public static double StrToFloatMoneyDef(string val, double defVal)
        {
            try
            {
                // Uses sl-SI, where the comma is the decimal separator; null is not checked first,
                // so it yields defVal rather than 0.
                return double.Parse(val, CultureInfo.GetCultureInfo("sl-SI"));
            }
            catch { return defVal; }
        }

        public static int StrToInt(string val)
        {
            return StrToIntDef(val, 0);
        }

        /// <summary>
        /// winlib function: StrToIntDef
        /// </summary>
        public static int StrToIntDef(string val, int defVal)
        {
            if (string.IsNullOrEmpty(val)) return 0;
            if (val == "0") return 0;
            try
            {
                // Non-integer or out-of-range text yields defVal.
                return int.Parse(val);
            }
            catch { return defVal; }
        }

        public static uint StrToUIntDef(string val, uint defVal)
        {
            if (string.IsNullOrEmpty(val)) return 0;
            if (val == "0") return 0;
            try
            {
                // Negative or too-large text yields defVal.
                return uint.Parse(val);
            }
            catch { return defVal; }
        }

        public static bool StrToBool(string val)
        {
            return StrToBool(val, false);
        }

        public static bool StrToBool(string val, bool defVal)
        {
            // Checked in order: empty and "0" give false, "1" gives true, then "true" and "false"
            // in any case. After that any other integer counts as true when nonzero, so "5" is
            // true, while "yes" yields defVal.
            if (string.IsNullOrEmpty(val)) return false;
            if (val == "0") return false;
            if (val == "1") return true;
            if (val.ToLower() == "true") return true;
            if (val.ToLower() == "false") return false;
            try
            {
                return Convert.ToBoolean(int.Parse(val));
            }
            catch { return defVal; }
        }

        public static string BoolToStr(bool val)
        {
            return Convert.ToInt16(val).ToString();
        }

        /// <summary>
        /// winlib function: DegToRad
        /// </summary>
        public static double DegToRad(double ang)
        {
            // 180 degrees equal π radians, so 90 gives π/2.
            return Math.PI / 180 * ang;
        }

        /// <summary>
        /// winlib function: RadToDeg
        /// </summary>
        public static double RadToDeg(double ang)
        {
            return 180 * ang / Math.PI;
        }
    }
}
