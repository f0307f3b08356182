// Stand-in for FastReport.Export.Csv.CSVExport: the text objects of the prepared pages as CSV,
// one line for each row of objects (same top), cells from left to right, each value quoted.
using System.IO;
using System.Linq;
using System.Text;

namespace FastReport.Export.Csv
{
    public class CSVExport : ExportBase
    {
        public string Separator { get; set; } = ";";

        internal override void Write(Report report, string fileName)
        {
            StringBuilder csv = new StringBuilder();
            foreach (PreparedPage page in report.PreparedPages)
                foreach (var row in page.Objects.Where(o => o.Text != null).GroupBy(o => o.Bounds.Top).OrderBy(g => g.Key))
                    csv.AppendLine(string.Join(Separator, row.OrderBy(o => o.Bounds.Left).Select(o => "\"" + o.Text.Replace("\"", "\"\"") + "\"")));
            File.WriteAllText(fileName, csv.ToString(), Encoding.UTF8);
        }
    }
}
