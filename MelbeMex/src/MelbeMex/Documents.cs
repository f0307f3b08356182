using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace MelbeMex
{
    /// <summary>
    /// Order files for suppliers that read an order as a CSV file: one line an order line with the
    /// supplier's article number, the quantity, the unit and the description.
    /// </summary>
    public static class Documents
    {
        public static string SchachermayerCSV(string pdfFile, DataTable lines)
        {
            return WriteOrderCsv(pdfFile, lines);
        }

        public static string JuaFrischeisCSV(string pdfFile, DataTable lines)
        {
            return WriteOrderCsv(pdfFile, lines);
        }

        /// <summary>
        /// Writes the CSV beside the order's PDF (same name, .csv) and returns its path.
        /// </summary>
        private static string WriteOrderCsv(string pdfFile, DataTable lines)
        {
            string[] columns = { "MOD_MAT_SUPP_NR", "MOD_QTY", "MS_O_UN", "MS_MAT_DESC" };
            StringBuilder csv = new StringBuilder();
            foreach (DataRow line in lines.Rows)
            {
                csv.AppendLine(string.Join(";", columns.Select(c =>
                    lines.Columns.Contains(c) ? line[c].ToString().Replace(";", ",") : string.Empty)));
            }
            string csvFile = Path.ChangeExtension(pdfFile, ".csv");
            File.WriteAllText(csvFile, csv.ToString(), Encoding.UTF8);
            return csvFile;
        }
    }
}
