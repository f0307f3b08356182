using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
namespace Excel
{
    /// <summary>
    /// Reads the sheets of an .xlsx file: the file is a zip holding xl/sharedStrings.xml and
    /// xl/worksheets/sheetN.xml.
    /// </summary>
    public static class Workbook
    {
        /// <summary>
        /// Shared strings of the workbook being read; the cells of type "s" index into it.
        /// </summary>
        public static sst SharedStrings;

        /// <summary>
        /// Worksheets in the order of their file numbers (sheet1, sheet2, ...), each with its rows
        /// expanded so that Cells[i] is column i (null where the row has no cell).
        /// </summary>
        public static IEnumerable<worksheet> Worksheets(string fileName)
        {
            using (ZipArchive zip = ZipFile.OpenRead(fileName))
            {
                ZipArchiveEntry sharedStrings = zip.GetEntry("xl/sharedStrings.xml");
                SharedStrings = sharedStrings == null ? null : Deserialize<sst>(sharedStrings);

                var sheets = zip.Entries
                    .Where(e => e.FullName.StartsWith("xl/worksheets/sheet", StringComparison.OrdinalIgnoreCase)
                             && e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(e => SheetNumber(e.FullName))
                    .ToList();

                foreach (ZipArchiveEntry entry in sheets)
                {
                    worksheet.MaxColumnIndex = 0;
                    worksheet sheet = Deserialize<worksheet>(entry);
                    sheet.NumberOfColumns = worksheet.MaxColumnIndex + 1;
                    sheet.ExpandRows();
                    yield return sheet;
                }
            }
        }

        private static int SheetNumber(string fullName)
        {
            string name = Path.GetFileNameWithoutExtension(fullName).Substring("sheet".Length);
            int number;
            return int.TryParse(name, out number) ? number : int.MaxValue;
        }

        private static T Deserialize<T>(ZipArchiveEntry entry)
        {
            using (Stream stream = entry.Open())
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
