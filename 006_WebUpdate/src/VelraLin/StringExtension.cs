using System;
using System.Collections.Generic;

namespace VelraLin
{
    public static class StringExtension
    {
        public static string Parse(this string str, char ch, int idx, string def = "")
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }

            string[] arr = str.Split(ch);
            if (arr.Length < idx + 1)
            {
                return def;
            }
            return arr[idx];            
        }

        public static string Truncate(this string value, int maxChars)
        {
            if (value == null) return null;
            return value.Length <= maxChars ? value : value.Substring(0, maxChars);
        }

        public static string Quoted(this string value)
        {
            if (value == null) return null;
            return '\'' + value + '\'';
        }

        public static string DoubleQuoted(this string value)
        {
            return '\"' + value + '\"';
        }        

        public static string Right(this string str, int length)
        {
            return str.Substring(str.Length - length, length);
        }

        public static string SumnikToSicnik(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }            

            string Result = "";
            int Len = str.Length;
            for (int i = 0; i < Len; i++)
            {
                var custor = str.Substring(i, 1);
                if (custor == "Č") custor = "C"; else if (custor == "č") custor = "c"; else if (custor == "Š") custor = "S"; else if (custor == "š") custor = "s"; else if (custor == "Ž") custor = "Z"; else if (custor == "ž") custor = "z"; else if (custor == "đ") custor = "d"; else if (custor == "Đ") custor = "D"; else if (custor == "ć") custor = "c"; else if (custor == "Ć") custor = "C"; else if (custor == "ß") custor = "SS"; else if (custor == "ü") custor = "ue"; else if (custor == "ö") custor = "oe"; else if (custor == "ä") custor = "ae"; else if (custor == "Ü") custor = "UE"; else if (custor == "Ö") custor = "OE"; else if (custor == "Ä") custor = "AE";
                Result = Result + custor;
            }
            return Result;
        }

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var hash = new HashSet<TKey>();
            using (IEnumerator<TSource> sourceIterator = source.GetEnumerator())
            {
                while (sourceIterator.MoveNext())
                {
                    var item = sourceIterator.Current;
                    if (hash.Add(keySelector(item))) yield return item;
                }
            }
        }

    }
}
