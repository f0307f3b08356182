/*
 * Pairs an inclusive From–To width range with a material key, and can parse both from text of the
 * form from|to|material.
 */
using System;
using System.Linq;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class KtmData
    {
        public double From { get; set; }
        public double To { get; set; }
        public string Material { get; set; }

        public KtmData()
        {
        }

        public KtmData(double from, double to, string mat)
        {
            From = from;
            To = to;
            Material = mat;
        }

        public static KtmData Parse(string data)
        {
            // Parts after the third are ignored. Text with fewer than three parts, such as
            // "100|200", makes items[2] throw IndexOutOfRangeException.
            string[] items = data.Split(new char[] { '|' });
            return new KtmData(MtConvert.StrToFloat(items[0]), MtConvert.StrToFloat(items[1]), items[2]);
        }
    }
}
