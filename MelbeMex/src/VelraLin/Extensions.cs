/*
 * Extension helpers for strings, sequences, dates, doubles, images, Firebird readers and report
 * preview. Several string and double helpers only forward to MtConvert. The image and report
 * helpers compare MelbeMex.Global.DpiRecalc(10) with 10, or with 15 for reports, to choose between
 * scaled and unscaled output. Ownership of the input image differs by method: Resize and
 * GetDPIresizedWmf dispose it, and the others leave it to the caller.
 */
namespace VelraLin
{
    #region Usings
    using System;
    using System.Windows.Forms;
    using System.Drawing;


    using Microsoft.VisualBasic;
    using System.Text;

    using System.Collections.Generic;
    using System.Linq;
    #endregion
    public static class StringExtension
    {
        /// <summary>
        /// Returns the field at zero-based idx after splitting on ch. For example
        /// "a;b;c".Parse(';', 1) gives "b", and index 3 gives def. A null or empty str returns ""
        /// rather than def.
        /// </summary>
        public static string Parse(this string str, char ch, int idx, string def = "")
        {
            if (string.IsNullOrEmpty(str))
                return "";
                string[] arr = str.Split(ch);
            if (arr.Length < idx + 1)
                return def;
            return arr[idx];
        }
        /// <summary>
        /// Cuts value to at most maxChars characters, so "abcdef".Truncate(3) is "abc". Shorter
        /// strings and null come back unchanged.
        /// </summary>
        public static string Truncate(this string value, int maxChars)
        {
            if (value == null)
                return null;
            return value.Length <= maxChars ? value : value.Substring(0, maxChars);
        }
        /// <summary>
        /// Removes every space, then Trim strips any other leading or trailing whitespace, such as
        /// tabs.
        /// </summary>
        public static string Strip(this string value)
        {
            return value.Replace(" ", "").Trim();
        }
        public static string Quoted(this string value)
        {
            if (value == null)
                return null;
            return "'" + value + "'";
        }

        /// <summary>
        /// Concatenation treats null as empty, so null yields a bare pair of double quotes.
        /// </summary>
        public static string DoubleQuoted(this string value)
        {
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Takes the last length characters, so "12345".Right(2) is "45". Substring throws unless
        /// length lies between 0 and str.Length.
        /// </summary>
        public static string Right(this string str, int length)
        {
            return str.Substring(str.Length - length, length);
        }
        
        /// <summary>
        /// Replaces Č, Š, Ž, Đ, Ć and German ä, ö, ü, ß with ASCII, one UTF-16 unit at a time, and
        /// keeps every other character. The German letters expand to two characters, so "Müller"
        /// becomes "Mueller"; ß always becomes upper-case "SS". Only precomposed letters match.
        /// </summary>
        public static string SumnikToSicnik(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            var res = "";
            var len = str.Length;
            for (var i = 0; i < len; i++)
            {
                var c = str.Substring(i, 1);
                if (c == "Č")
                    c = "C";
                else if (c == "č")
                    c = "c";
                else if (c == "Š")
                    c = "S";
                else if (c == "š")
                    c = "s";
                else if (c == "Ž")
                    c = "Z";
                else if (c == "ž")
                    c = "z";
                else if (c == "đ")
                    c = "d";
                else if (c == "Đ")
                    c = "D";
                else if (c == "ć")
                    c = "c";
                else if (c == "Ć")
                    c = "C";
                else if (c == "ß")
                    c = "SS";
                else if (c == "ü")
                    c = "ue";
                else if (c == "ö")
                    c = "oe";
                else if (c == "ä")
                    c = "ae";
                else if (c == "Ü")
                    c = "UE";
                else if (c == "Ö")
                    c = "OE";
                else if (c == "Ä")
                    c = "AE";
                res += c;
            }
            return res;
        }
        
        /// <summary>
        /// Lazily yields the first element for each key and keeps source order. Keys compare by
        /// TKey's default equality.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector)
        {
            var knownKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                    yield return element;
            }
        }

        /// <summary>
        /// Removes duplicate entries and keeps first-appearance order unless sorted, so "b,a,b"
        /// gives "b,a", or "a,b" when sorted. Empty entries count as values, so "a,,a" becomes
        /// "a,".
        /// </summary>
        public static string DistinctList(this string str, char splitter, bool sorted = false)
        {
            if (sorted)
            {
                var cSplitter = new string(splitter, 1);
                var queryList = str.Split(splitter).Distinct();
                return string.Join(cSplitter, queryList.OrderBy(s => s).ToList());
            }

            return string.Join(new String(splitter, 1), str.Split(splitter).Distinct().ToList());
        }

        /// <summary>
        /// Sorts numerically, so "10,9,100" gives "9,10,100" where a text sort would give
        /// "10,100,9". Any entry int.Parse rejects, including an empty one, throws.
        /// </summary>
        public static string SortListOfIntegers(this string str, char splitter)
        {
            var cSplitter = new string(splitter, 1);
            var arr = str.Split(splitter);
            return string.Join(cSplitter, arr.OrderBy(s => int.Parse(s)).ToList());
        }

        // The MtConvert conversions as extensions, with the same rules.
        public static int StrToInt(this string str)
        {
            return MtConvert.StrToInt(str);
        }

        public static int StrToIntDef(this string str, int defVal)
        {
            return MtConvert.StrToIntDef(str, defVal);
        }

        public static bool StrToBool(this string str, bool defVal = false)
        {
            return MtConvert.StrToBool(str, defVal);
        }

        public static double StrToFloat(this string str)
        {
            return MtConvert.StrToFloat(str);
        }

        public static double StrToFloatDef(this string str, double defVal)
        {
            return MtConvert.StrToFloatDef(str, defVal);
        }

        public static double StrToFloatCC(this string str, double defVal = 0)
        {
            return MtConvert.StrToFloatCC(str, defVal);
        }

        public static double StrToFloatMoneyDef(this string str, double defVal)
        {
            return MtConvert.StrToFloatMoneyDef(str, defVal);
        }

        public static string BoolToStr(this bool value)
        {
            return MtConvert.BoolToStr(value);
        }
    }
}

#region DateTimeExtensions
namespace VelraLin
{
    using System;
    using System.Linq;
    using VelraLin;
    public static class DateTimeExtension
    {
        /// <summary>
        /// Drops seconds and sub-second ticks, so 10:15:42.7 becomes 10:15:00. The rebuilt value
        /// has Kind Unspecified whatever the input was.
        /// </summary>
        public static DateTime TruncateToMinutes(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);
        }
    }
}
#endregion

namespace VelraLin
{
    public static class DoubleExtension
    {
        /// <summary>
        /// Math.Round defaults to rounding midpoints to even, so 2.5.Round(0) is 2 and 3.5.Round(0)
        /// is 4.
        /// </summary>
        public static double Round(this double value, int decimals = 5)
        {
            return System.Math.Round(value, decimals);
        }
        public static string FormatUni(this double value, int decimals = 1)
        {
            return MtConvert.FormatUni(value, decimals);
        }

        public static double DegToRad(this double ang)
        {
            return MtConvert.DegToRad(ang);
        }

        public static double RadToDeg(this double ang)
        {
            return MtConvert.RadToDeg(ang);
        }

    }
}

namespace VelraLin
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public static class ImageExtension
    {
        /// <summary>
        /// Fits the image inside the box using the smaller scale factor, keeping aspect ratio, and
        /// may enlarge as well as shrink. For 800x600 into 400x400 the factors are 0.5 and 0.667,
        /// giving 400x300.
        /// </summary>
        public static Image Resize(this Image image, int newWidth, int newHeight) 
        {
            double srcR = (double)newWidth / image.Width;
            double destR = (double)newHeight / image.Height;
            var ratio = Math.Min(srcR, destR);

            newWidth = (int)(image.Width * ratio);
            newHeight = (int)(image.Height * ratio);


            var bmp = new Bitmap(newWidth, newHeight);

            using (var gr = Graphics.FromImage(bmp))
                gr.DrawImage(image, 0, 0, newWidth, newHeight);

            // The source is disposed, so callers must switch to the returned bitmap.
            image.Dispose();
            return bmp;
        }

        /// <summary>
        /// Shrinks only when a side exceeds its limit, fitting within minWidth by minHeight. With
        /// the defaults, 1000x500 gives factors 0.4 and 1.0, so the result is 400x200. Smaller
        /// images return the same instance, so check for that before disposing the input.
        /// </summary>
        public static Image ResizeMinSize(this Image image, int minWidth = 400, int minHeight = 500)
        {
            int srcH = image.Height;
            int srcW = image.Width;
            if (srcH > minHeight || srcW > minWidth)
            {                
                double destR = (double) minWidth / srcW;
                double srcR = (double) minHeight / srcH;
                
                var ratio = Math.Min(destR, srcR);
                int rszW = (int)(srcW * ratio);
                int rszH = (int)(srcH * ratio);
                
                var resized = new Bitmap(rszW, rszH);
                using (var gr = Graphics.FromImage(resized))
                {
                    gr.InterpolationMode = InterpolationMode.High;
                    gr.DrawImage(image, 0, 0, rszW, rszH);
                }
                return resized;
            }
            return image;
        }

        /// <summary>
        /// Returns a canvas of exactly the requested size with the image fitted and centered,
        /// leaving the uncovered bands transparent. For 200x100 into 100x100, a factor of 0.5 draws
        /// 100x50 at yOff 25. The source stays undisposed.
        /// </summary>
        public static Bitmap GetResizedBmp(this Image image, int newWidth, int newHeight)
        {            
            int srcH = image.Height;
            int srcW = image.Width;
            int xOff = 0;
            int yOff = 0;
            
            double destR = (double) newWidth/srcW;
            double srcR = (double)newHeight / srcH;
            var ratio = Math.Min(destR, srcR);
            // The canvas takes the requested size before newWidth and newHeight are overwritten
            // with the fitted size. Reordering these steps would shrink the canvas and lose the
            // centering.
            var bmp = new Bitmap(newWidth, newHeight);

            newWidth = (int)(srcW*ratio);
            newHeight = (int)(srcH*ratio);

            xOff = (bmp.Width - newWidth) / 2;
            yOff = (bmp.Height - newHeight) / 2;
            
            using (var gr = Graphics.FromImage(bmp))
            {
                gr.InterpolationMode = InterpolationMode.High;
                gr.DrawImage(image, xOff, yOff, newWidth, newHeight);
            }
            
            return bmp;
        }

        /// <summary>
        /// Passes each side through DpiRecalc into a new bitmap, or returns the same instance when
        /// DpiRecalc leaves 10 unchanged.
        /// </summary>
        public static Image GetDPIresizedImage(this Image image)
        {
            if (MelbeMex.Global.DpiRecalc(10) != 10)
            {
                return new Bitmap(image, MelbeMex.Global.DpiRecalc(image.Width), MelbeMex.Global.DpiRecalc(image.Height));
            }
            return image;
        }


        /// <summary>
        /// Fits the image into 48x48, passes both the box and the fitted size through DpiRecalc,
        /// and draws it centered on white. For example 96x64 gives factors 0.5 and 0.75, so 48x32
        /// is drawn at y 8 when DpiRecalc changes nothing.
        /// </summary>
        public static Image GetDPIresizedWmf(this Image image)
        {
            var w = image.Width;
            var h = image.Height;
            double wRatio = (double)48 / w;
            double hRatio = (double)48 / h;

            double scale = (wRatio < hRatio) ? wRatio : hRatio;

            var w1 = MelbeMex.Global.DpiRecalc(Convert.ToInt32(w * scale));
            var h1 = MelbeMex.Global.DpiRecalc(Convert.ToInt32(h * scale));
            
            //бітмап 48х48 піксел при різних скейлінгах масштабуємо
            var bmp = new Bitmap(MelbeMex.Global.DpiRecalc(48), MelbeMex.Global.DpiRecalc(48));
            using (var gr = Graphics.FromImage(bmp))
            {
                gr.Clear(Color.White);
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;

                var x = (MelbeMex.Global.DpiRecalc(48) - w1) / 2;
                var y = (MelbeMex.Global.DpiRecalc(48) - h1) / 2;
                
                
                gr.DrawImage(image, x, y, w1, h1);
            }
            image.Dispose();
            return bmp;
        }

    }

}
namespace VelraLin
{
    using FirebirdSql.Data.FirebirdClient;
    public static class FbDataReaderExtension
    {
        /// <summary>
        /// Each getter looks up the column name with GetOrdinal on every call before reading.
        /// </summary>
        public static string GetString(this FbDataReader reader, string field)
        {
            return reader.GetString(reader.GetOrdinal(field));
        }

        public static bool GetBool(this FbDataReader reader, string field)
        {
            return reader.GetBoolean(reader.GetOrdinal(field));
        }

        public static short GetShort(this FbDataReader reader, string field)
        {
            return reader.GetInt16(reader.GetOrdinal(field));
        }

        public static int GetInt(this FbDataReader reader, string field)
        {
            return reader.GetInt32(reader.GetOrdinal(field));
        }

        public static double GetDouble(this FbDataReader reader, string field)
        {
            return reader.GetDouble(reader.GetOrdinal(field));
        }
        
    }
}
namespace VelraLin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public static class ListExtension
    {
        /// <summary>
        /// Lazily yields list chunks, with the last one possibly shorter, so 5 items with size 2
        /// give sizes 2, 2, 1. A chunkSize of 0 yields one chunk holding everything. The remainder
        /// is copied to a list each pass, so the source is enumerated only during the first pass.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> values, int chunkSize)
        {
            if (chunkSize == 0) chunkSize = Int32.MaxValue;
            while (values.Any())
            {
                yield return values.Take(chunkSize).ToList();
                values = values.Skip(chunkSize).ToList();
            }
        }

        /// <summary>
        /// The item is removed before it is inserted, so newIndex counts positions in the shortened
        /// list. For example [a,b,c,d] with Move(0, 2) gives [b,c,a,d].
        /// </summary>
        public static void Move<T>(this List<T> list, int currIndex, int newIndex)
        { 
            var item = list[currIndex];
            list.RemoveAt(currIndex);
            list.Insert(newIndex, item);
        }
    }
}
namespace VelraLin
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    public static class FastReportExtension
    {
        /// <summary>
        /// When DpiRecalc maps 10 to 15 or more, the report is shown modally in
        /// FormPlanlesPrintPreview, which is disposed on close. Otherwise the report's own Show is
        /// used.
        /// </summary>
        public static void ShowEx(this FastReport.Report report)
        {
            if (MelbeMex.Global.DpiRecalc(10) >= 15)
            {
                using (var frm = new MelbeMex.FormPlanlesPrintPreview())
                {
                    frm.FReport = report;
                    frm.ShowDialog();
                }
            }
            else
                report.Show();
        }
    }


}
