/*
 * Exercises the layout-sheet commands of ElvoRix.Layout and the print-all command against the
 * host's sheets and entities. NewLayout fills the new-sheet form, and Input answers any plain
 * input box; other test classes reuse Input. SheetWithView resets the host and builds one sheet
 * holding one view to edit. Each test then reads the resulting sheets through Megacad.Call, the
 * entities through Host.Entities and the commands the host ran through Host.Log.
 */
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The layout sheets of ElvoRix.Layout: LAYNEW, LAYCOPY, LAYEDIT, LAYSTF; printing them: PAL.</summary>
    [Collection("MTpro")]
    public class LayoutTests
    {
        /// <summary>
        /// The MTproStart parameter ties the class to the shared collection fixture.
        /// </summary>
        public LayoutTests(MTproStart start)
        {
        }

        /// <summary>LAYNEW's dialog answered with a name, a paper size and landscape, no header.</summary>
        private static bool NewLayout(Form form, string name, string size)
        {
            // Any other form returns false, so Command.Run deals with it unanswered.
            if (!(form is FormLayout)) return false;
            // The first text box takes the sheet name. The two combo boxes are used in control
            // order: the first is the paper size, the second the orientation.
            Answer.Controls(form).OfType<TextBox>().First().Text = name;
            var combos = Answer.Controls(form).OfType<ComboBox>().ToList();
            combos[0].SelectedItem = size;
            combos[1].SelectedItem = SettingsLayout.OrientationType.Landscape;
            foreach (CheckBox box in Answer.Controls(form).OfType<CheckBox>()) box.Checked = false;
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void LAYNEW_CreatesTheSheetOfTheChosenSize()
        {
            ToolsTests.Cabinet();

            Assert.Equal(new[] { "FormLayout" }, Command.Run(Layout.CreateNewLayout, f => NewLayout(f, "Front", "A3")).Select(s => s.Split(':')[0]));

            CLayoutDta sheet = Megacad.Call.GetCurrentSheet();
            Assert.Equal("Front", sheet.name);
            // A3 in landscape puts the long side across, giving width 420 and height 297 mm.
            Assert.Equal(420.0, sheet.width);
            Assert.Equal(297.0, sheet.height);
        }

        [Fact]
        public void LAYNEW_Cancelled_CreatesNoSheet()
        {
            ToolsTests.Cabinet();

            // With no callback the form is not answered, so no sheet exists afterwards.
            Assert.Equal(new[] { "FormLayout" }, Command.Run(Layout.CreateNewLayout).Select(s => s.Split(':')[0]));
            Assert.Null(Megacad.Call.GetCurrentSheet());
        }
    
        /// <summary>An input box (InputBox.Show) answered with this text and OK.</summary>
        public static bool Input(Form form, string text)
        {
            // Only a form of exact type Form with an OK-result button counts as the input box;
            // subclasses such as FormLayout are refused.
            var ok = Answer.Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
            if (form.GetType() != typeof(Form) || ok == null) return false;
            // The first text box receives the answer before OK is clicked.
            Answer.Controls(form).OfType<TextBox>().First().Text = text;
            ok.PerformClick();
            return true;
        }

        [Fact]
        public void LAYCOPY_CopiesTheSheetWithItsDrawing()
        {
            Host.Reset();
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "Front", width = 420, height = 297 }, true);
            new CMegaLine(0, 0, 100, 0).CreateEntity();

            // Answering 2 for the copy count gives two copies, named by appending _1 and _2 to the
            // original name.
            Assert.Single(Command.Run(Layout.CopyCurrentLayout, f => Input(f, "2")));

            var names = new System.Collections.Generic.List<string>();
            // LayoutSheetLoop calls back once per sheet in order; returning cont keeps the loop
            // going.
            Megacad.Call.LayoutSheetLoop((dta, para) => { names.Add(dta.name); return CB_Return.cont; }, null);
            Assert.Equal(new[] { "Front", "Front_1", "Front_2" }, names);
            // Each copy carries its own copy of the line: 1 + 2 = 3 lines.
            Assert.Equal(3, Host.Entities.OfType<CMegaLine>().Count());
        }
    
        /// <summary>A sheet "Front" with one view of the model framing (0,0)-(200,100) at scale 1; returns the view.</summary>
        private static CMegaDview SheetWithView()
        {
            Host.Reset();
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "Front", width = 420, height = 297 }, true);
            // The view frames the model rectangle (0,0)-(200,100), whose centre is (100,50).
            var view = new CMegaDview { rec = new CMegaRect { pntLowerLeft = new CPoint2D(0, 0), pntUpperRight = new CPoint2D(200, 100) } };
            view.CreateEntity();
            return view;
        }

        [Fact]
        public void LAYEDIT_CentresThePickedViewOnThePickedModelPoint()
        {
            CMegaDview view = SheetWithView();
            // The view is picked first, then the model point that becomes its centre.
            Host.Picks("entity " + view.id, "point 30 40 0");

            Assert.Empty(Command.Run(Layout.EditCurrentView));

            // The view is read back by id so the test sees the stored entity, not the local
            // object.
            CPoint3D bpnt = ((CMegaDview)CMegaEntity.GetEntity(view.id)).bpnt;
            Assert.Equal(new[] { 30.0, 40 }, new[] { bpnt.x, bpnt.y });
            // The command switches to a top view, yet the current sheet afterwards is still
            // "Front".
            Assert.Contains("MegaCMD ViewTop", Host.Log);
            Assert.Equal("Front", Megacad.Call.GetCurrentSheet().name);
        }

        [Fact]
        public void LAYSTF_FitsThePickedWindowIntoTheView()
        {
            CMegaDview view = SheetWithView();
            // The two corners span a window 400 wide and 100 high.
            Host.Picks("entity " + view.id, "point 0 0 0", "point 400 100 0");

            Assert.Empty(Command.Run(Layout.ScaleToFit));

            // The window's centre (200,50) lies 100 right of the view's: the base point follows,
            // and the window twice as wide as the view halves the drawing (factor 2).
            var fitted = (CMegaDview)CMegaEntity.GetEntity(view.id);
            // The y of the base point stays 0 because the window's centre y, 50, equals the
            // view's.
            Assert.Equal(new[] { 100.0, 0, 2 }, new[] { fitted.bpnt.x, fitted.bpnt.y, fitted.fac });
        }

        [Fact]
        public void LAYEDIT_AndLAYSTF_CancelledPoints_LeaveTheViewAsItWas()
        {
            CMegaDview view = SheetWithView();
            // Each command gets the view and then a cancel: LAYEDIT at its model point, LAYSTF at
            // its first corner.
            Host.Picks("entity " + view.id, "cancel", "entity " + view.id, "cancel");

            Assert.Empty(Command.Run(Layout.EditCurrentView));
            Assert.Equal("Front", Megacad.Call.GetCurrentSheet().name);
            // Without a first corner LAYSTF offers the automatic zoom; No leaves the view.
            Assert.Equal(new[] { "MessageBox: Naredim avtomatski zoom?" }, Command.Run(Layout.ScaleToFit));

            var same = (CMegaDview)CMegaEntity.GetEntity(view.id);
            // Base point (0,0) and factor 1 show the view kept its initial state.
            Assert.Equal(new[] { 0.0, 0, 1 }, new[] { same.bpnt.x, same.bpnt.y, same.fac });
        }

        [Fact]
        public void PAL_PrintsTheCheckedSheets_ConfiguringThePrinterPerSize()
        {
            Host.Reset();
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "A", width = 420, height = 297 }, true);
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "B", width = 420, height = 297 }, true);
            // Sheets A and B are 420 by 297, and C and D are 297 by 210.
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "C", width = 297, height = 210 }, true);
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "D", width = 297, height = 210 }, true);

            var shown = Command.Run(PrintAllLayout.Execute, f =>
            {
                if (!(f is FormLayouts)) return false;
                // Unchecking item 2 (sheet C) leaves A, B and D to print.
                Answer.Controls(f).OfType<CheckedListBox>().Single().SetItemChecked(2, false);
                // The single check box is set. The log below then shows the printer configured
                // again whenever the sheet size changes.
                Answer.Controls(f).OfType<CheckBox>().Single().Checked = true;
                Answer.Press(f, "OK");
                return true;
            });

            Assert.Equal(new[] { "FormLayouts" }, shown.Select(s => s.Split(':')[0]));
            // Substring(8) strips "MegaCMD ". PrnConfg comes only before A and before D: B shares
            // A's size, and C is unchecked.
            Assert.Equal(new[] { "PrnConfg", "PrtPrint F pfoMw,1", "PrtPrint F pfoMw,1", "PrnConfg", "PrtPrint F pfoMw,1" },
                Host.Log.Where(l => l.StartsWith("MegaCMD ")).Select(l => l.Substring(8)));
            // The last printed sheet, D, stays current.
            Assert.Equal("D", Megacad.Call.GetCurrentSheet().name);
        }

        [Fact]
        public void PAL_Cancelled_PrintsNothing()
        {
            Host.Reset();
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "A", width = 420, height = 297 }, true);

            // Without an answer the list form is cancelled and no host command is issued.
            Assert.Equal(new[] { "FormLayouts" }, Command.Run(PrintAllLayout.Execute).Select(s => s.Split(':')[0]));
            Assert.DoesNotContain(Host.Log, l => l.StartsWith("MegaCMD"));
        }
    }
}
