/*
 * Checks the commands that place numbers, labels, markers, 2D views and quick cuboids in the
 * drawing, mostly on the one-board cabinet from ToolsTests.Cabinet. Picks are queued with
 * Host.Reset or Host.Picks and used in order. Dialogs are answered by callbacks given to
 * Command.Run, usually through Once, because these commands show their dialog again after each run
 * and stop when it is cancelled. FrontWorkView builds the working view whose lines the MARK2D test
 * later picks.
 */
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>Numbers, labels and markers placed in the drawing: NUM, IT, HLEL, HLEL2; 2D views: DRAW2D, WV, MARK2D; quick bodies: QUADER.</summary>
    [Collection("MTpro")]
    public class MarkingTests
    {
        public MarkingTests(MTproStart start)
        {
        }

        /// <summary>Runs a command whose dialog comes back after each run: answer fills it the first time, then it is cancelled.</summary>
        private static string[] Once<T>(System.Action command, System.Action<Form> answer) where T : Form
        {
            int showing = 0;
            return Command.Run(command, f =>
            {
                // Forms of another type, and every showing after the first, return false. The
                // first showing is filled by answer and confirmed with OK.
                if (!(f is T) || ++showing > 1) return false;
                answer(f);
                Answer.Press(f, "OK");
                return true;
            }).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void NUM_PlacesNumberedMacrosAtThePickedPoints_UntilThePickIsCancelled()
        {
            // Two points are queued; the numbering places a mark at each and stops when the picks
            // run out.
            Host.Reset("point 10 20 0", "point 50 20 0");

            var shown = Once<global::MTpro.FormNumbering>(Numbering.Execute, f =>
            {
                // The first box takes the prefix, the NumericUpDown the start number 5, and the
                // combo the circle frame.
                Answer.Boxes(f)[0].Text = "N";
                Answer.Controls(f).OfType<NumericUpDown>().First().Value = 5;
                Answer.Controls(f).OfType<ComboBox>().Single().SelectedItem = global::MTpro.FrameText.Circle;
            });

            Assert.Equal(new[] { "FormNumbering", "FormNumbering" }, shown);
            Assert.Equal(new[] { 10.0, 50 }, Host.Entities.OfType<CMegaMacro>().Select(m => m.ecs.Origin.x));
            // Numbers count up from the start value: 5 at the first point and 6 at the second,
            // each with the prefix and its own circle.
            Assert.Equal(new[] { "N5", "N6" }, Host.Entities.OfType<CMegaTextLine>().Select(t => t.str));
            Assert.Equal(2, Host.Entities.OfType<CMegaCircle>().Count());
        }

        [Fact]
        public void QUADER_PlacesACuboidMacroWithItsCornerAtThePickedPoint()
        {
            // The cuboid's corner is picked at (100,0,0).
            Host.Reset("point 100 0 0");

            var shown = Once<FormQuader>(Tools.CreateQuader, f =>
            {
                var numbers = Answer.Controls(f).OfType<NumericUpDown>().ToList();
                numbers[0].Value = 600;
                numbers[1].Value = 300;
                numbers[2].Value = 50;
            });

            Assert.Equal(new[] { "FormQuader", "FormQuader" }, shown);
            Assert.Equal("Quader", Host.Entities.OfType<CMegaMacro>().Single().name);
            CPoint3D centre = Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).ecs.Origin;
            // Worked numbers for the centre: x = 100 + 600/2 = 400, y = 0 − 300/2 = −150, z = 0 +
            // 50/2 = 25. The cuboid therefore extends from the corner toward negative y.
            Assert.Equal(new[] { 400.0, -150, 25 }, new[] { centre.x, centre.y, centre.z });
        }

        [Fact]
        public void IT_LabelsThePickedBoardWithItsPositionName_InABoxOnALeader()
        {
            uint board = ToolsTests.Cabinet();
            // The board is picked first, then the label point.
            Host.Picks("entity " + board, "point 100 100 0");

            var shown = Once<FormInfoText>(InfoText.InfoTextFunc, f =>
            {
                Answer.Controls(f).OfType<ComboBox>().Single().SelectedItem = InfoTextTypes.PositionName;
                Answer.Controls(f).OfType<CheckBox>().Single().Checked = true;
            });

            Assert.Equal(new[] { "FormInfoText", "FormInfoText" }, shown);
            // The label text equals the name of the cabinet's single position macro.
            Assert.Equal(Host.Entities.OfType<CMegaMacro>().Single().name, Host.Entities.OfType<CMegaTextLine>().Single().str);
            // Exactly one polyline, of six points, is drawn with the label.
            Assert.Equal(6, Host.Entities.OfType<CMegaPolyLine>().Single().ppt.Length);
        }

        /// <summary>HLEL/HLEL2 on the drawing, zoomed to nothing: the key typed the first time, then the box cancelled.</summary>
        private static string[] Highlight(bool elemNr, string key)
        {
            int asked = 0;
            Megacad.Call.DoZoom(new CMegaRect());
            // Only the first box is answered, with key. The box asked again afterwards is closed,
            // which ends the command.
            return Command.Run(() => Tools.HighlightElement(elemNr), f => asked++ == 0 && LayoutTests.Input(f, key)).Select(s => s.Split(':')[0]).ToArray();
        }

        /// <summary>The zoom around the cabinet's position with the 30 margin HLEL adds.</summary>
        private static double[] PositionZoom()
        {
            // Macro start and end markers are left out, so the rectangle spans only the drawn
            // elements.
            CMegaRect r = Megacad.Call.GetElmZoom(Host.Entities.Where(e => e.type != MegaType.MT_MACRO && e.type != MegaType.MT_ENDMAC).Select(e => e.id).ToArray());
            // The margin of 30 is added on every side: subtracted from the lower-left corner and
            // added to the upper-right.
            return new[] { r.pntLowerLeft.x - 30, r.pntLowerLeft.y - 30, r.pntUpperRight.x + 30, r.pntUpperRight.y + 30 };
        }

        private static double[] Zoom()
        {
            CMegaRect r = Megacad.Call.GetZoom();
            return new[] { r.pntLowerLeft.x, r.pntLowerLeft.y, r.pntUpperRight.x, r.pntUpperRight.y };
        }

        [Fact]
        public void HLEL_ZoomsToThePositionOfTheElementWithTheTypedId()
        {
            uint board = ToolsTests.Cabinet();
            ushort iid = CMegaEntity.GetEntity(board).attr.iID;

            // HLEL takes the element's iID typed as a plain number.
            Assert.Equal(new[] { "Form", "Form" }, Highlight(false, iid.ToString()));
            Assert.Equal(PositionZoom(), Zoom());
            Assert.Contains("EraseInv", Host.Log);
        }

        [Fact]
        public void HLEL2_ZoomsToThePositionOfTheElementWithTheTypedNumber()
        {
            uint board = ToolsTests.Cabinet();
            var info = new EInfo(CMegaEntity.GetEntity(board).attr.iID);
            info.ElemNr = 4;
            // ElemNr 4 is written back with ExChangeInfo before the command looks it up.
            info.ExChangeInfo();

            // HLEL2 takes the element number with a "P-" prefix.
            Assert.Equal(new[] { "Form", "Form" }, Highlight(true, "P-4"));
            Assert.Equal(PositionZoom(), Zoom());
        }

        [Fact]
        public void HLEL_UnknownNumber_IsReported_AndNothingZoomed()
        {
            ToolsTests.Cabinet();

            // An unknown number shows one message box between the two input boxes.
            Assert.Equal(new[] { "Form", "MessageBox", "Form" }, Highlight(false, "999"));
            // The zoom stays the empty rectangle Highlight set, so all four coordinates are 0.
            Assert.Equal(new[] { 0.0, 0, 0, 0 }, Zoom());
        }

        [Fact]
        public void DRAW2D_PlacesTheFrontViewOfTheSelectedBoardAsAMacroAtThePickedPoint()
        {
            uint board = ToolsTests.Cabinet();
            // The board is selected, then the insertion point (1000,0,0) is picked.
            Host.Picks("select " + board, "point 1000 0 0");

            var shown = Once<ElvoRix.MTpro.FormDraw2D>(() => new ElvoRix.MTpro.Draw2D(), f =>
            {
                var views = Answer.Controls(f).OfType<CheckedListBox>().Single();
                // Only the FrontView item is checked; every other view is cleared.
                for (int i = 0; i < views.Items.Count; i++)
                    views.SetItemChecked(i, (ElvoRix.MTpro.ViewTypes)views.Items[i] == ElvoRix.MTpro.ViewTypes.FrontView);
            });

            Assert.Equal(new[] { "FormDraw2D", "FormDraw2D" }, shown);
            // The view macro is the last macro placed; its name is checked only by prefix and
            // suffix.
            CMegaMacro view = Host.Entities.OfType<CMegaMacro>().Last();
            Assert.StartsWith("Draw2D_", view.name);
            Assert.EndsWith("_FrontView", view.name);
            Assert.Equal(1000.0, view.ecs.Origin.x);
            // Lines are counted from the view macro onward in entity order, so only the lines
            // placed for this view are counted.
            Assert.Equal(12, Host.Entities.SkipWhile(e => e.id != view.id).OfType<CMegaLine>().Count());
        }

        [Fact]
        public void IT_OnAPlainLine_IsRefused_AndPickingGoesOn()
        {
            Host.Reset();
            var line = new CMegaLine(0, 0, 100, 0);
            line.CreateEntity();
            // A plain line is picked in place of a board.
            Host.Picks("entity " + line.id);

            // The refusal shows a message box, then the form comes back and is cancelled.
            Assert.Equal(new[] { "FormInfoText", "MessageBox", "FormInfoText" }, Once<FormInfoText>(InfoText.InfoTextFunc, f => { }));
            Assert.Empty(Host.Entities.OfType<CMegaTextLine>());
        }

        [Fact]
        public void NUM_AndQUADER_WithThePointCancelled_PlaceNothing()
        {
            // Reset queues no picks, so the first point each command asks for is cancelled.
            Host.Reset();

            // Each form is still confirmed once, unchanged, then cancelled when it is shown again.
            Assert.Equal(new[] { "FormNumbering", "FormNumbering" }, Once<global::MTpro.FormNumbering>(Numbering.Execute, f => { }));
            Assert.Equal(new[] { "FormQuader", "FormQuader" }, Once<FormQuader>(Tools.CreateQuader, f => { }));
            Assert.Empty(Host.Entities.OfType<CMegaMacro>());
        }

        /// <summary>WV on the cabinet: the front view alone, of all positions; returns what opened.</summary>
        private static string[] FrontWorkView()
        {
            return Command.Run(ElvoRix.MTpro.WorkViews.Create, f =>
            {
                if (!(f is ElvoRix.MTpro.Form2D)) return false;
                // View1 is replaced and views 2 to 6 are set to None, so only the front view is
                // drawn.
                var data = ((ElvoRix.MTpro.Form2D)f).Data;
                data.View1 = new ElvoRix.MTpro.ViewSettings { Type = ElvoRix.MTpro.ViewTypes.FrontView };
                foreach (var view in new[] { data.View2, data.View3, data.View4, data.View5, data.View6 }) view.Type = ElvoRix.MTpro.ViewTypes.None;
                // The "All macros" box is found by its text; checking it takes in every position.
                Answer.Controls(f).OfType<CheckBox>().Single(c => c.Text == "All macros").Checked = true;
                Answer.Press(f, "OK");
                return true;
            }).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void WV_DrawsTheFrontViewOfEachPositionOnItsWorkingSheet()
        {
            uint board = ToolsTests.Cabinet();
            // The cabinet has one position macro; its name is the one the working sheet is created
            // for.
            string position = Host.Entities.OfType<CMegaMacro>().Single().name;

            Assert.Equal(new[] { "Form2D" }, FrontWorkView());

            Assert.Contains("CreateWorkingSheet " + position, Host.Log);
            CMegaMacro view = Host.Entities.OfType<CMegaMacro>().Single(m => m.name == "FrontView.V2D");
            var lines = Host.Entities.SkipWhile(e => e.id != view.id).OfType<CMegaLine>().ToList();
            Assert.Equal(12, lines.Count);
            // Every line of the view carries the board's iID, which ties the 2D lines back to the
            // board.
            Assert.All(lines, l => Assert.Equal(CMegaEntity.GetEntity(board).attr.iID, l.attr.iID));
        }

        [Fact]
        public void MARK2D_NumbersTheElementsOfThePickedWorkingView()
        {
            uint board = ToolsTests.Cabinet();
            FrontWorkView();
            CMegaMacro view = Host.Entities.OfType<CMegaMacro>().Single(m => m.name == "FrontView.V2D");
            // The first line after the view macro is picked as an element of the view.
            Host.Picks("entity " + Host.Entities.SkipWhile(e => e.id != view.id).OfType<CMegaLine>().First().id);

            var shown = Once<global::MTpro.FormWorkSheetFunc>(ElvoRix.MTpro.WorkSheetFunc.Create, f =>
                Answer.Controls(f).OfType<ComboBox>().Single().SelectedItem = global::MTpro.WorkSheetFunctions.Numbering);

            Assert.Equal(new[] { "FormWorkSheetFunc", "FormWorkSheetFunc" }, shown);
            // The numbering labels the element with its iID, and one polyline goes with the text.
            Assert.Equal(CMegaEntity.GetEntity(board).attr.iID.ToString(), Host.Entities.OfType<CMegaTextLine>().Single().str);
            Assert.Single(Host.Entities.OfType<CMegaPolyLine>());
        }

        [Fact]
        public void WV_WithoutAFirstView_IsRefused_AndDrawsNoView()
        {
            ToolsTests.Cabinet();

            var shown = Command.Run(ElvoRix.MTpro.WorkViews.Create, f =>
            {
                if (!(f is ElvoRix.MTpro.Form2D)) return false;
                ((ElvoRix.MTpro.Form2D)f).Data.View1.Type = ElvoRix.MTpro.ViewTypes.None;
                Answer.Controls(f).OfType<CheckBox>().Single(c => c.Text == "All macros").Checked = true;
                Answer.Press(f, "OK");
                return true;
            });

            // The Form2D entry may carry text after its type, so it is shortened to the type
            // before comparing. The message box text is compared whole.
            Assert.Equal(new[] { "Form2D", "MessageBox: View1 cannot be None!" }, shown.Select(s => s.StartsWith("Form2D") ? "Form2D" : s));
            // No working view is created once View1 is refused.
            Assert.DoesNotContain(Host.Log, l => l.StartsWith("CreateWorkingView"));
        }
    }
}
