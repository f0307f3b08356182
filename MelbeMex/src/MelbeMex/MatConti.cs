/*
 * Represents one material quantity line (key, description, quantity and unit) and converts it to
 * and from a pipe-separated string.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class MatConti
    {                
        [DisplayNameEx("Material")]
        public string MatKey { get; set; }
        [DisplayNameEx("Opis")]
        public string MatDesc { get; set; }
        [DisplayNameEx("Količina")]
        public double Qty { get; set; }
        [DisplayNameEx("Enota")]
        public string Unit { get; set; }

        public MatConti()
        {
        }

        public MatConti(string key, string desc, double qty, string unit)
        {
            MatKey = key;
            MatDesc = desc;
            Qty = qty;
            Unit = unit;
        }

        public override string ToString()
        {
            // Fields are joined with '|' in the same order Parse reads them, so the round trip
            // only holds when no field itself contains '|'.
            return MatKey + "|" + MatDesc + "|" + MtConvert.FormatUni(Qty) + "|" + Unit;
        }
        public static MatConti Parse(string str)
        {
            // Empty text gives null rather than an empty object. Shorter input fills only the
            // leading fields, so "K1|Desc" yields MatKey K1, MatDesc Desc, Qty 0 and Unit null.
            if (str == "")
                return null;
            string[] parts = str.Split(new char[] { '|' });
            if (parts == null)
                return null;
            MatConti ret = new MatConti();
            if (parts.Length > 0)
                ret.MatKey = parts[0];
            if (parts.Length > 1)
                ret.MatDesc = parts[1];
            if (parts.Length > 2)
                ret.Qty = MtConvert.StrToFloat(parts[2]);
            if (parts.Length > 3)
                ret.Unit = parts[3];
            return ret;
        }
    }
}
