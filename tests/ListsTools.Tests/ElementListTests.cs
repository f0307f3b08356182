using System.Linq;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The element lists of MTpro.ElementList: SE, SEL, SELP, SEMIN, SEADMIN, AUF_ID; the element numbers in the drawing: ITMAN.</summary>
    [Collection("MTpro")]
    public class ElementListTests
    {
        /// <summary>
        /// Asking for the collection fixture makes xUnit create it before the first test of the
        /// collection; the instance itself is not kept.
        /// </summary>
        public ElementListTests(MTproStart start)
        {
        }

        /// <summary>
        /// Lists the cabinet's board (picked when the list type asks) and, while the order form is
        /// open, counts the order's element rows in the database and in the form.
        /// </summary>
        static int[] List(EInfoListTypes type, System.DateTime endOfOrder = default(System.DateTime))
        {
            uint board = ToolsTests.Cabinet();
            Host.Picks("select " + board);
            int[] rows = null;
            string shownEnd = null;

            // The first delegate runs the command and the second is called with each form it
            // opens.
            var shown = Command.Run(() =>
            {
                // An open order has no end date (DateTime.MinValue).
                MelbeMex.Global.Mgt.DateEndOrder = endOfOrder;
                MTpro.ElementList.Show(type);
            }, f =>
            {
                // The end-date text box is private to FormOrders, so reflection reads the text the
                // form actually shows.
                shownEnd = ((System.Windows.Forms.Control)typeof(MelbeMex.FormOrders).GetField("textOR_DATE_END_OR", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f)).Text;
                using (var conn = new FirebirdSql.Data.FirebirdClient.FbConnection(MelbeMex.Global.DB.ConnectionString))
                using (var cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT COUNT(*) FROM ORELEMENTS WHERE OE_OR_KEY = @key", conn))
                {
                    conn.Open();
                    // The count is limited to the current offer's key, so rows left by other
                    // orders in the database do not count.
                    cmd.Parameters.AddWithValue("@key", MelbeMex.Global.Mgt.Offer);
                    // Database count first, form count second; the tests expect one each, for the
                    // single board of the cabinet.
                    rows = new[] { System.Convert.ToInt32(cmd.ExecuteScalar()), ((MelbeMex.FormOrders)f).oRELEMENTSBindingSource.Count };
                }
                return false;
            });

            Assert.Equal(new[] { "FormOrders" }, shown.Select(s => s.Split(':')[0]));
            // The default date stands for an open order, so the box must be empty; for 5 March
            // 2026 it must read "05.03.2026".
            Assert.Equal(endOfOrder == default(System.DateTime) ? "" : endOfOrder.ToString("dd.MM.yyyy"), shownEnd);
            return rows;
        }

        [Fact]
        public void SE_WritesTheDrawingsElements_AndShowsThemInTheOrder()
        {
            Assert.Equal(new[] { 1, 1 }, List(EInfoListTypes.All));
        }

        [Fact]
        public void SE_ForAFinishedOrder_ShowsItsEndDate()
        {
            Assert.Equal(new[] { 1, 1 }, List(EInfoListTypes.All, new System.DateTime(2026, 3, 5)));
        }

        [Fact]
        public void SEL_WritesTheSelectedElements_AndShowsThemInTheOrder()
        {
            Assert.Equal(new[] { 1, 1 }, List(EInfoListTypes.Sel));
        }

        [Fact]
        public void SELP_WritesTheSelectedPositionsElements_AndShowsThemInTheOrder()
        {
            Assert.Equal(new[] { 1, 1 }, List(EInfoListTypes.SelP));
        }

        /// <summary>
        /// The database out of reach while SE writes: the error is shown and the list ends there,
        /// and the element data the drawing's order data holds (an older drawing's element) stays.
        /// </summary>
        [Fact]
        public void SE_WithTheDatabaseOutOfReach_ShowsTheError_AndKeepsTheDrawingsElementData()
        {
            ToolsTests.Cabinet();
            string database = MelbeMex.Global.DB.Database;
            int kept = 0;
            try
            {
                var shown = Command.Run(() =>
                {
                    MelbeMex.Global.Mgt.Elements.Add(new EInfo { Id = 100001, ElemKey = "SIDE" });
                    // The database name is pointed at a file that does not exist, so the write
                    // fails with an I/O error.
                    MelbeMex.Global.DB.Database = database + ".missing";
                    MTpro.ElementList.Show(EInfoListTypes.All);
                    // Read after Show returns; the test expects 1, meaning the element added above
                    // was not cleared by the failed write.
                    kept = MelbeMex.Global.Mgt.Elements.Count;
                });
                Assert.StartsWith("MessageBox: I/O error", Assert.Single(shown));
            }
            finally
            {
                // Restored in finally because later tests in the collection use the same global
                // database settings.
                MelbeMex.Global.DB.Database = database;
            }
            Assert.Equal(1, kept);
        }

        [Fact]
        public void SEMIN_ShowsThePickedElement_UntilThePickIsCancelled()
        {
            uint board = ToolsTests.Cabinet();
            Host.Picks("entity " + board);

            Assert.Equal(new[] { "FormOrdersMini" }, Command.Run(MTpro.ElementList.ShowMini).Select(s => s.Split(':')[0]));
        }
    
        [Fact]
        public void ITMAN_NumbersThePickedElement_AndLabelsIt()
        {
            uint board = ToolsTests.Cabinet();
            ushort iid = CMegaEntity.GetEntity(board).attr.iID;
            Host.Picks("entity " + board, "point 100 100 0");
            int asked = 0;

            // The callback runs for each form shown; asked++ == 0 makes only the first call enter
            // "7", so the second prompt gets no input.
            var shown = Command.Run(() => new InfoText().DrawText(InfoTextTypes.ElementNr, true, "MAN"), f => asked++ == 0 && LayoutTests.Input(f, "7"));

            // The next number is asked for again, and that box is closed.
            Assert.Equal(2, shown.Count);
            // The number is read back through the entity's iID, so it must be stored on the
            // element in the drawing and not only printed as text.
            Assert.Equal(7, new EInfo(iid).ElemNr);
            Assert.Equal("7", Host.Entities.OfType<CMegaTextLine>().Single().str);
            Assert.Single(Host.Entities.OfType<CMegaPolyLine>());
        }

        [Fact]
        public void SEADMIN_WithoutAnOffer_IsRefused()
        {
            Host.Reset();

            var shown = Command.Run(() =>
            {
                // The dummy order key counts as no offer, and the refusal message is expected in
                // Slovenian.
                MelbeMex.Global.Mgt.Offer = MelbeMex.FormOrders.GetDummyOrKey();
                MTpro.ElementList.ShowAdmin();
            });

            Assert.Equal(new[] { "MessageBox: Številka ponudbe ni definirana!" }, shown);
        }

        [Fact]
        public void SEADMIN_StartsTheAdminProgramWithTheOffer()
        {
            // The admin program beside the add-on (a script that writes its arguments here).
            string program = System.IO.Path.Combine(MelbeMex.Global.Params.AppPath, "MTadmin.exe"), args = System.IO.Path.GetFullPath("admin-args.txt");
            System.IO.File.Delete(args);
            // A shell script stands in for the admin program and writes its arguments to
            // admin-args.txt.
            System.IO.File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > '" + args + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + program.Replace('\\', '/') + "\"").WaitForExit();

            var shown = Command.Run(() =>
            {
                MelbeMex.Global.Mgt.Offer = "P-0042";
                MTpro.ElementList.ShowAdmin();
            });

            Assert.Empty(shown);
            // The script may write its file only after ShowAdmin has returned, so the test waits
            // up to 50 × 100 ms = 5 s.
            for (int i = 0; i < 50 && !System.IO.File.Exists(args); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal("O=P-0042", System.IO.File.ReadAllText(args).Trim());
            // Removed so that no script is left in the add-on folder for later tests.
            System.IO.File.Delete(program);
        }

        [Fact]
        public void AUF_ID_WithoutItsValue_Throws()
        {
            // MegaMain hands the whole argument over; the order id follows "=".
            Assert.Throws<System.IndexOutOfRangeException>(() => MTpro.ElementList.StartFendatorData("AUF_ID"));
        }
    }
}
