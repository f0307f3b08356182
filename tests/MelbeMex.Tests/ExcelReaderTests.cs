/*
 * Tests the .xlsx reader and LangSupp's fallbacks on workbooks built in a temporary directory.
 * Xlsx zips pairs of entry name and XML into a file. Sheet writes a worksheet and Strings a
 * shared-strings table, and a cell marked t="s" holds an index into that table. Each test gets its
 * own directory from the constructor, which Dispose removes. The LangSupp test puts back the
 * static LangSupp.Common it replaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Excel;
using VelraLin.LanguageSupport;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// The in-tree .xlsx reader the language tables rest on, and what LangSupp gives when a key or
    /// the whole table is missing.
    /// </summary>
    public class ExcelReaderTests : IDisposable
    {
        private const string Ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        /// <summary>
        /// One directory per instance, since xUnit makes a new instance for each test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xlsx-" + Guid.NewGuid().ToString("N"));

        public ExcelReaderTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Writes an .xlsx holding the given zip entries (name, xml).</summary>
        private string Xlsx(string name, params string[] entries)
        {
            string file = Path.Combine(dir, name);
            // The entries alternate name and XML, so each step takes two.
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
                for (int i = 0; i < entries.Length; i += 2)
                    using (var writer = new StreamWriter(zip.CreateEntry(entries[i]).Open()))
                        writer.Write(entries[i + 1]);
            return file;
        }

        private static string Sheet(string rows)
        {
            return "<worksheet xmlns=\"" + Ns + "\"><sheetData>" + rows + "</sheetData></worksheet>";
        }

        private static string Strings(params string[] s)
        {
            // Strings are indexed by position, so a cell value of 0 means the first.
            return "<sst xmlns=\"" + Ns + "\">" + string.Concat(s.Select(t => "<si><t>" + t + "</t></si>")) + "</sst>";
        }

        [Fact]
        public void WorksheetsComeInFileNumberOrder_EachRowSpreadToItsColumns()
        {
            // The entries are written as sheet10, sheet2, sheet1, so ordering by name or by write
            // order would differ from ordering by number.
            string file = Xlsx("book.xlsx",
                "xl/sharedStrings.xml", Strings("Key", "Wide"),
                "xl/worksheets/sheet10.xml", Sheet("<row r=\"1\"><c r=\"B1\"><v>7</v></c></row>"),
                "xl/worksheets/sheet2.xml", Sheet("<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"C1\"><v>3.5</v></c><c r=\"AB1\" t=\"s\"><v>1</v></c></row>"),
                "xl/worksheets/sheet1.xml", Sheet("<row r=\"1\"><c r=\"A1\" t=\"s\"><v>1</v></c></row>"));

            List<worksheet> sheets = Workbook.Worksheets(file).ToList();

            // sheet1, sheet2, sheet10 (by number, not by name); each as wide as its own widest row.
            Assert.Equal(new[] { 1, 28, 2 }, sheets.Select(s => s.NumberOfColumns));
            // Sheet1's A1 holds shared index 1, so it reads "Wide".
            Assert.Equal("Wide", sheets[0].Rows[0].Cells[0].Text);
            Cell[] cells = sheets[1].Rows[0].Cells;
            Assert.Equal("Key", cells[0].Text);
            // Sheet2 has no B1, so that slot stays null rather than C1 moving left.
            Assert.Null(cells[1]);
            Assert.Equal("3.5", cells[2].Text);
            Assert.Equal("Wide", cells[27].Text);
            Assert.Equal(new[] { null, "7" }, sheets[2].Rows[0].Cells.Select(c => c == null ? null : c.Text));

            // A workbook without shared strings gives its plain values.
            string plain = Xlsx("plain.xlsx", "xl/worksheets/sheet1.xml", Sheet("<row r=\"1\"><c r=\"A1\"><v>12</v></c></row>"));
            Assert.Equal("12", Workbook.Worksheets(plain).Single().Rows[0].Cells[0].Text);
        }

        [Fact]
        public void LangSupp_MissingKeysAndTablesFallBack()
        {
            string file = Xlsx("Common.xlsx",
                "xl/sharedStrings.xml", Strings("Ok", "OK", "Fine", "Ok", "Again"),
                "xl/worksheets/sheet1.xml", Sheet(
                    "<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\" t=\"s\"><v>1</v></c><c r=\"C1\" t=\"s\"><v>2</v></c></row>" +
                    "<row r=\"2\"><c r=\"A2\" t=\"s\"><v>3</v></c><c r=\"B2\" t=\"s\"><v>4</v></c><c r=\"C2\" t=\"s\"><v>4</v></c></row>"));
            LangSupp saved = LangSupp.Common;
            try
            {
                // A key twice: the first row stays, and the duplicate is reported.
                List<string> shown = Dialogs.Closing(() => LangSupp.Common = new LangSupp(file, Languages.Slovenski));
                Assert.Single(shown);
                Assert.StartsWith("MessageBox: Ok\n", shown[0]);
                // The first row's text is kept: OK, not Again.
                Assert.Equal("OK", LangSupp.Ok);
                // A key the table lacks: the built-in text, or the message that names key and file.
                Assert.Equal("Prekliči", LangSupp.Cancel);
                // Only LoadString returns the message that names the key and the file, which is
                // the text the LanguageTable tests search for.
                Assert.Equal("Missing string Cancel in localization file: " + file, LangSupp.Common.LoadString("Cancel"));

                // A table that cannot be read is reported, and every lookup falls back.
                string missing = Path.Combine(dir, "None.xlsx");
                // The file does not exist. LangSupp is still built and reports once, and the
                // built-in texts are used.
                shown = Dialogs.Closing(() => LangSupp.Common = new LangSupp(missing, Languages.Hrvatski));
                Assert.Single(shown);
                Assert.StartsWith("MessageBox: Error on LoadDictionary:", shown[0]);
                Assert.Equal("V redu", LangSupp.Ok);
            }
            finally
            {
                // LangSupp.Common is static, so the table in use before the test is put back.
                LangSupp.Common = saved;
            }
        }

        [Fact]
        public void SupplierPriceList_RowWithAnEmptyCell_KeepsTheCellsAfterIt()
        {
            string file = Xlsx("Prices.xlsx",
                "xl/sharedStrings.xml", Strings("Nr", "Desc", "Unit", "A-1", "pcs"),
                "xl/worksheets/sheet1.xml", Sheet(
                    "<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\" t=\"s\"><v>1</v></c><c r=\"C1\" t=\"s\"><v>2</v></c></row>" +
                    "<row r=\"2\"><c r=\"A2\" t=\"s\"><v>3</v></c><c r=\"C2\" t=\"s\"><v>4</v></c></row>"));
            var links = new System.Data.DataTable();
            // The links table has a SuppField column and no rows, and the third argument is null.
            links.Columns.Add("SuppField");

            System.Data.DataTable prices = MelbeMex.ImportMatSuppPrice.ReadExcel(file, links, null);

            // The header row is not among the result's rows. The gap becomes DBNull and "pcs"
            // stays in the third column.
            Assert.Equal(new object[] { "A-1", DBNull.Value, "pcs" }, prices.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        }
    }
}
