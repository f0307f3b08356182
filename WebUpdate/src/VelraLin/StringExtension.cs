/*
 * String helpers for taking fields by separator, limiting length, quoting, transliterating letters
 * to ASCII, and a lazy DistinctBy over sequences.
 */
using System;
using System.Collections.Generic;

namespace VelraLin
{
    public static class StringExtension
    {
        /// <summary>
        /// Returns field idx of str split on ch, or def when there are too few fields. Example:
        /// "a;b;c" with idx 1 gives "b", and idx 5 gives def. A null or empty str returns an empty
        /// string, not def.
        /// </summary>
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

        /// <summary>
        /// Unlike Quoted, a null value gives two quote characters, because concatenation treats
        /// null as empty.
        /// </summary>
        public static string DoubleQuoted(this string value)
        {
            return '\"' + value + '\"';
        }        

        /// <summary>
        /// Throws when length is negative or longer than the string.
        /// </summary>
        public static string Right(this string str, int length)
        {
            return str.Substring(str.Length - length, length);
        }

        /// <summary>
        /// Maps each character on its own, so umlauts and ß expand to two letters. Example: "Größe"
        /// becomes "GroeSSe". Characters not in the list pass through unchanged.
        /// </summary>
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
                var letter = str.Substring(i, 1);
                if (letter == "Č") letter = "C"; else if (letter == "č") letter = "c"; else if (letter == "Š") letter = "S"; else if (letter == "š") letter = "s"; else if (letter == "Ž") letter = "Z"; else if (letter == "ž") letter = "z"; else if (letter == "đ") letter = "d"; else if (letter == "Đ") letter = "D"; else if (letter == "ć") letter = "c"; else if (letter == "Ć") letter = "C"; else if (letter == "ß") letter = "SS"; else if (letter == "ü") letter = "ue"; else if (letter == "ö") letter = "oe"; else if (letter == "ä") letter = "ae"; else if (letter == "Ü") letter = "UE"; else if (letter == "Ö") letter = "OE"; else if (letter == "Ä") letter = "AE";
                Result = Result + letter;
            }
            return Result;
        }

        /// <summary>
        /// Lazily yields the first item for each key, in source order, and skips later duplicates.
        /// Keys are compared with the default equality comparer.
        /// </summary>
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
