/*
 * Tests three shared pieces on real inputs. LangSupp reads its texts from a small .xlsx that the
 * constructor writes. FormGridColumns offers hidden grid columns under the AllowShowHiddenColumn
 * rule. MTpro's SizeToKs is checked against a cuboid's coordinate system. Each instance writes a
 * uniquely named workbook and Dispose deletes it; the tests that swap a static LangSupp or the
 * column rule restore them in finally, so later tests see the old values.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// The shared layer of 004: the language tables read from .xlsx through the Excel reader, and
    /// the column chooser that keeps refused columns hidden.
    /// </summary>
    public class SharedLayerTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance keeps tests that run side by side from writing to the same file.
        /// </summary>
        private readonly string xlsx = Path.Combine(Path.GetTempPath(), "langsupp-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public SharedLayerTests()
        {
            // Key, Slovenski, Hrvatski, Deutsch, English; "Msg.Short" has no Deutsch cell.
            string[] strings = { "Key", "Msg.Hello", "Pozdravljeni", "Bok", "Hallo", "Hello", "Msg.Short", "Kratko" };
            // Each Row call lists pairs of cell reference and shared-string index. Row 1 holds
            // only the header cell, so index 0 is the text Key; row 3 fills only A and B, leaving
            // C, D and E empty.
            string sheet =
                Row(1, "A1", 0) +
                Row(2, "A2", 1, "B2", 2, "C2", 3, "D2", 4, "E2", 5) +
                Row(3, "A3", 6, "B3", 7);
            // The archive holds only the shared-string table and the first worksheet;
            // ZipArchiveMode.Create writes the archive's directory when the archive is disposed.
            using (ZipArchive zip = ZipFile.Open(xlsx, ZipArchiveMode.Create))
            {
                // The strings are joined without escaping, which works only while none of them
                // contains <, > or &.
                Add(zip, "xl/sharedStrings.xml", "<sst xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">" +
                    string.Concat(strings.Select(s => "<si><t>" + s + "</t></si>")) + "</sst>");
                Add(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" +
                    sheet + "</sheetData></worksheet>");
            }
        }

        public void Dispose()
        {
            File.Delete(xlsx);
        }

        /// <summary>
        /// Builds one row from cells read in pairs (a reference, then an index); t="s" makes each
        /// value an index into the shared strings, and an odd number of cells would read past the
        /// end of the array.
        /// </summary>
        private static string Row(int r, params object[] cells)
        {
            var sb = new StringBuilder("<row r=\"" + r + "\">");
            for (int i = 0; i < cells.Length; i += 2)
                sb.Append("<c r=\"" + cells[i] + "\" t=\"s\"><v>" + cells[i + 1] + "</v></c>");
            return sb.Append("</row>").ToString();
        }

        /// <summary>
        /// Writes text as one zip entry; disposing the writer closes the entry stream before the
        /// next entry is created, as ZipArchive in Create mode allows only one open entry at a
        /// time.
        /// </summary>
        private static void Add(ZipArchive zip, string name, string text)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                writer.Write(text);
        }

        [Fact]
        public void LangSuppReadsTheLanguageColumnOfTheXlsx()
        {
            // Deutsch is the fourth language column, D, so Msg.Hello gives the shared string at
            // index 4.
            var de = new LangSupp(xlsx, Languages.Deutsch);
            Assert.Equal("Hallo", de.LoadString("Msg.Hello", "x"));
            // A row without a cell in the language column gives an empty text, not the default.
            Assert.Equal("", de.LoadString("Msg.Short", "x"));

            // English reads column E; Slovenski reads column B, which row 3 does fill.
            Assert.Equal("Hello", new LangSupp(xlsx, Languages.English).LoadString("Msg.Hello", "x"));
            Assert.Equal("Kratko", new LangSupp(xlsx, Languages.Slovenski).LoadString("Msg.Short", "x"));
        }

        [Fact]
        public void ColumnChooserOffersOnlyHiddenColumnsThatMayBeShown()
        {
            LangSupp saved = LangSupp.Common;
            // Set before the form is built, together with the DPI scaling, and put back in
            // finally.
            LangSupp.Common = new LangSupp(xlsx, Languages.Slovenski);
            Global.SetDpiRecalc();
            var grid = new DataGridView();
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Formula", "Formula");
            grid.Columns.Add("Note", "Note");
            // The rule below tests DataPropertyName, so each column's name is copied into it.
            foreach (DataGridViewColumn c in grid.Columns) c.DataPropertyName = c.Name;
            // Name stays visible, so Formula and Note are the only hidden columns the chooser can
            // offer.
            grid.Columns["Formula"].Visible = false;
            grid.Columns["Note"].Visible = false;
            try
            {
                // The rule FormMain sets for encrypted nodes.
                FormGridColumns.AllowShowHiddenColumn = c => (c as DataGridViewColumn).DataPropertyName != "Formula";
                // With the rule in place Formula is refused and only Note is offered; with the
                // rule set to null, every hidden column is offered.
                using (var form = new FormGridColumns(grid))
                    Assert.Equal(new[] { "Note" }, Offered(form));

                FormGridColumns.AllowShowHiddenColumn = null;
                using (var form = new FormGridColumns(grid))
                    Assert.Equal(new[] { "Formula", "Note" }, Offered(form));
            }
            finally
            {
                // Reset here as well, so a failed assertion cannot leave the static rule set for
                // other tests.
                FormGridColumns.AllowShowHiddenColumn = null;
                LangSupp.Common = saved;
            }
        }

        [Fact]
        public void CuboidLiesAlongTheAxesSizeToKsNames()
        {
            LangSupp saved = LangSupp.MTpro;
            LangSupp.MTpro = new LangSupp(xlsx, Languages.Slovenski);
            try
            {
                // The same 600 x 400 x 18 cuboid is checked for each of these Ks values, on a new
                // node each time.
                foreach (int ks in new[] { 1, 2, 3, 4, 5, 6, 11, 13 })
                {
                    var node = new ElvoRix.MTpro.CuboidNode();
                    node.L.Value = 600;
                    node.W.Value = 400;
                    node.T.Value = 18;
                    node.Ks.Value = ks;
                    // ElemEcs is read only after this call; its first three vectors are compared
                    // with the axes and the fourth with the origin.
                    node.InitializeEcs();
                    double[] sizes = new double[3];
                    ElvoRix.MTpro.ParFloat xp, yp, zp;
                    global::MTpro.Edit.SizeToKs(node, out sizes[0], out sizes[1], out sizes[2], out xp, out yp, out zp);
                    double[] lwt = { 600, 400, 18 };
                    for (int i = 0; i < 3; i++)
                    {
                        AlsaZo.CVector3D v = node.ElemEcs.GetVector(i);
                        double[] c = { v.x, v.y, v.z };
                        // Each of the first three vectors must lie along one global axis, found as
                        // the coordinate whose absolute value is 1. The absolute size along that
                        // axis must then be L for row 0, W for row 1 and T for row 2; for example,
                        // row 1 as (0, -1, 0) selects sizes[1], which must be 400.
                        int axis = Array.FindIndex(c, a => Math.Abs(Math.Abs(a) - 1) < 1e-9);
                        Assert.True(axis >= 0, "Ks " + ks + " row " + i);
                        Assert.Equal(lwt[i], Math.Abs(sizes[axis]));
                    }
                    // The box is placed with its corner at the origin, as SizeToKs describes it.
                    AlsaZo.CVector3D o = node.ElemEcs.GetVector(3);
                    // The expected origin is half of each signed size, so a negative size puts the
                    // origin on the negative side of that axis.
                    Assert.Equal(new[] { sizes[0] / 2, sizes[1] / 2, sizes[2] / 2 }, new[] { o.x, o.y, o.z });
                }
            }
            finally
            {
                LangSupp.MTpro = saved;
            }
        }

        private static string[] Offered(Form form)
        {
            // The offered list is the form's only ListBox and holds the columns themselves; Single
            // throws if the form has none or more than one.
            return form.Controls.OfType<ListBox>().Single().Items.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray();
        }
    }
}
