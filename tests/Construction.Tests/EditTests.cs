/*
 * Tests of the commands that edit positions and elements, each run against the MTpro host held by
 * the shared collection fixture. A test usually builds P1 with one board through the AP and AS
 * helpers of ConstructionTests, queues its picks with Host.Picks before it starts the command, and
 * passes Answer.Dialogs a handler that fills and confirms only the dialogs it expects. It then
 * checks three things: the dialog type names that were shown, the position tree read back from the
 * macro, and the placed extents of the drawn bodies. The RAM test that changes the global position
 * counter puts the counter back in a finally block.
 */
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The commands that change a position or its elements: D, DE, HE, SAE, EDITP, RAM, MIS, FE, PEE, CM, RE, CT.</summary>
    [Collection("MTpro")]
    public class EditTests
    {
        /// <summary>
        /// The fixture is only taken so that xUnit creates MTproStart for the collection; nothing
        /// is kept from it.
        /// </summary>
        public EditTests(MTproStart start)
        {
        }

        /// <summary>Runs the command with its first choice box answered by the button named buttonName.</summary>
        private static string[] Choosing(string buttonName, System.Action command)
        {
            // Only a CustomMessageBox is answered; the handler returns false for any other dialog,
            // so it is not answered here.
            return Answer.Dialogs(form =>
            {
                if (!(form is VelraLin.CustomMessageBox)) return false;
                // In D and CM, btn1 leads on to picking a position and btn2 to the selected
                // elements, as the picks queued in those tests show.
                Answer.Controls(form).OfType<Button>().First(b => b.Name == buttonName).PerformClick();
                return true;
            }, command).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void D_DeletesThePickedPosition()
        {
            ConstructionTests.AddOutlinePosition("P1");
            // The first outline line belongs to P1, so picking it finds P1's macro; the cancel
            // then ends the picking.
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "cancel");

            Assert.Equal(new[] { "CustomMessageBox" }, Choosing("btn1", MTpro.Edit.Delete));
            // With its only position deleted, the drawing keeps nothing: not the macro, the
            // embedded tree, the outline lines or the end marker.
            Assert.Empty(Host.Entities);
        }

        /// <summary>Position P1 with one board; returns the id of the board's body.</summary>
        private static uint Cabinet()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            // Single throws unless AS drew exactly one body.
            return Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id;
        }

        /// <summary>The only body of the drawing.</summary>
        private static CMegaObj3D Body()
        {
            return (CMegaObj3D)Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D);
        }

        [Fact]
        public void DE_DeactivatesTheSelectedElement()
        {
            uint board = Cabinet();
            Host.Picks("select " + board, "cancel");

            Assert.Equal(new[] { "CustomMessageBox" }, Choosing("btn1", MTpro.Edit.DeactivateElements));
            // The element stays in the tree with Act set to 0, while its body is removed from the
            // drawing rather than hidden.
            Assert.Equal(0d, ConstructionTests.Tree().SingleOrNull<ElvoRix.MTpro.ElementNode>(n => n.Name == "Board").Act.Value);
            Assert.DoesNotContain(Host.Entities, e => e.type == MegaType.MT_OBJ3D);
        }

        [Fact]
        public void HE_HidesTheSelectedElement_AndSAE_ShowsItAgain()
        {
            uint board = Cabinet();
            Host.Picks("select " + board, "cancel");
            // This is called without Answer.Dialogs because the test expects no dialog.
            MTpro.Edit.HideElements();
            Assert.Equal(0d, ConstructionTests.Tree().GetElements().Single().Vis.Value);
            Assert.True(Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).IsInvisible);

            // SAE works on the position picked by its outline line, not on a selection.
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "cancel");
            MTpro.Edit.ShowAllElements();
            Assert.Equal(1d, ConstructionTests.Tree().GetElements().Single().Vis.Value);
            Assert.False(Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).IsInvisible);
        }

        /// <summary>Answers the position dialog with this name and width.</summary>
        private static bool PositionAs(Form form, string name, string width)
        {
            // Any other form is declined, so the same handler can be passed for the whole command.
            if (!(form is MTpro.FormPosition)) return false;
            var boxes = Answer.Boxes(form);
            boxes[0].Text = name;
            // The fourth text box of the position dialog holds the width.
            boxes[3].Text = width;
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void EDITP_RenamesAndResizesThePickedPosition()
        {
            Cabinet();
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "cancel");

            Assert.Equal(new[] { "FormPosition" }, Answer.Dialogs(f => PositionAs(f, "P2", "900"), MTpro.Edit.EditPosition).Select(s => s.Split(':')[0]));
            var mac = Host.Entities.OfType<CMegaMacro>().Single();
            Assert.Equal("P2", mac.name);
            var tree = new ElvoRix.MTpro.MTproMacro(mac).NodeData as ElvoRix.MTpro.ComplexNode;
            Assert.Equal("P2", tree.Name);
            Assert.Equal(900d, tree.W.Value);
        }

        [Fact]
        public void EDITP_WideningAPosition_MovesItsRightNeighbour()
        {
            // Positions with bodies: outline-only positions are not in the list of positions.
            Cabinet();
            // P2 is placed at x equal to P1's width, so it starts right at P1's right side.
            double width = ((ElvoRix.MTpro.ComplexNode)ConstructionTests.Tree()).W.Value;
            ConstructionTests.AddOutline("P2", "point " + width + " 0 0");
            // The board gives P2 a body, which puts it in the list of positions that EDITP moves.
            ConstructionTests.AddBoard("P2", "point " + width + " 0 0");
            // P1 was added first, so the first line found is P1's.
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "cancel");

            var shown = Answer.Dialogs(f => PositionAs(f, "P1", (width + 100).ToString()), MTpro.Edit.EditPosition);
            Assert.Equal(new[] { "FormPosition" }, shown.Select(s => s.Split(':')[0]));
            var p2 = Host.Entities.OfType<CMegaMacro>().Single(m => m.name == "P2");
            // If P1 was w wide, P2 started at x = w and must now start at w + 100.
            Assert.Equal(width + 100, new ElvoRix.MTpro.MTproMacro(p2, false).Position.x, 3);
        }

        [Fact]
        public void EDITP_RenamingToAnExistingName_IsRefusedAndAskedAgain()
        {
            Cabinet();
            ConstructionTests.AddOutline("P2", "point 2000 0 0");
            ConstructionTests.AddBoard("P2", "point 2000 0 0");
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "cancel");
            // times++ == 0 is true only on the first call, so only the first FormPosition is
            // answered. The MessageBox and the second FormPosition are declined without PositionAs
            // ever being called.
            int times = 0;

            // The name is refused with a message and the dialog opens again: cancelled there, nothing changes.
            var shown = Answer.Dialogs(f => times++ == 0 && PositionAs(f, "P2", "900"), MTpro.Edit.EditPosition);
            Assert.Equal(new[] { "FormPosition", "MessageBox", "FormPosition" }, shown.Select(s => s.Split(':')[0]));
            // After the type name, the shown entry holds the message text, which must name the
            // clashing P2.
            Assert.Contains("P2", shown[1]);
            // Both macros keep their names and their order.
            Assert.Equal(new[] { "P1", "P2" }, Host.Entities.OfType<CMegaMacro>().Select(m => m.name));
        }

        [Fact]
        public void D_WithTheMacroPickCancelled_DeletesNothing()
        {
            Cabinet();
            int count = Host.Entities.Count;
            // Only a cancel is queued, so the pick of the macro is cancelled at once.
            Host.Picks("cancel");

            Assert.Equal(new[] { "CustomMessageBox" }, Choosing("btn1", MTpro.Edit.Delete));
            Assert.Equal(count, Host.Entities.Count);
        }

        [Fact]
        public void D_DeletesTheSelectedElement_AndItsEmptiedPosition()
        {
            uint board = Cabinet();
            Host.Picks("select " + board, "cancel");

            // btn2 deletes the selected board. P1 is left empty, so it goes too: no macro and no
            // body remain.
            Assert.Equal(new[] { "CustomMessageBox" }, Choosing("btn2", MTpro.Edit.Delete));
            Assert.DoesNotContain(Host.Entities, e => e is AlsaZo.CMegaMacro || e.type == MegaType.MT_OBJ3D);
        }

        [Fact]
        public void RAM_RenumbersThePositionsFromTheGivenNumber()
        {
            Cabinet();
            var shown = Answer.Dialogs(form =>
            {
                // The exact type check keeps out every derived form, so only the plain number
                // prompt is answered.
                if (form.GetType() != typeof(Form)) return false;
                Answer.Boxes(form)[0].Text = "5";
                // The OK button is found by its DialogResult rather than by a name.
                Answer.Controls(form).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                return true;
            }, MTpro.Edit.RenumberPositions);

            Assert.Equal(new[] { "Form" }, shown.Select(s => s.Split(':')[0]));
            // The name is the settings' prefix and the number 5 padded to their length.
            var settings = MelbeMex.Global.SettingsData;
            // D pads the number to the settings' length; with a length of 3, the number reads 005
            // after the prefix.
            Assert.Equal(settings.OrdPosPrefix + 5.ToString("D" + settings.OrdPosLength), Host.Entities.OfType<CMegaMacro>().Single().name);
        }

        [Fact]
        public void RAM_FromTheStoredNextNumber_MovesTheNextNumberPastTheNumbersGiven()
        {
            Cabinet();
            // PosNr is global, so the test stores the counter's value before setting it to 5, and
            // the finally block puts it back.
            var posNr = MelbeMex.Global.PosNr;
            int stored = posNr.NextNr;
            posNr.NextNr = 5;
            try
            {
                Answer.Dialogs(form =>
                {
                    if (form.GetType() != typeof(Form)) return false;
                    Answer.Boxes(form)[0].Text = "5";
                    Answer.Controls(form).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                    return true;
                }, MTpro.Edit.RenumberPositions);

                // The position took 5, so the next new position gets 6, not 5 a second time.
                Assert.Equal(6, posNr.NextNr);
            }
            finally
            {
                posNr.NextNr = stored;
                // Save follows the restore so that the saved counter also holds the earlier
                // number.
                posNr.Save();
            }
        }

        [Fact]
        public void MIS_AssignsRoomAndTypeToTheSelectedPositions()
        {
            Cabinet();
            Host.Picks("select 1", "cancel");
            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormMacInfo)) return false;
                Answer.Boxes(form)[0].Text = "Kitchen";
                Answer.Boxes(form)[1].Text = "Base";
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.AssignRoomPosArt);

            Assert.Equal(new[] { "FormMacInfo" }, shown.Select(s => s.Split(':')[0]));
            // The macro's basic info holds the room and the position type typed into the first and
            // second boxes.
            var info = new ElvoRix.MTpro.MTproMacro(Host.Entities.OfType<CMegaMacro>().Single(), false).BasicInfo;
            Assert.Equal("Kitchen", info.Room);
            Assert.Equal("Base", info.PositionArt);
        }

        [Fact]
        public void FE_LengthensThePickedBoard()
        {
            uint board = Cabinet();
            Host.Picks("entity " + board, "cancel");
            var shown = Answer.Dialogs(form =>
            {
                // FE first asks through a choice box, which is answered with btn1, and then opens
                // FormEditElement.
                if (form is VelraLin.CustomMessageBox)
                    Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn1").PerformClick();
                else if (form is MTpro.FormEditElement)
                {
                    // The 100 typed here lengthens the board: 600 + 100 gives the 700 checked
                    // below.
                    Answer.Boxes(form)[0].Text = "100";
                    Answer.Press(form, "OK");
                }
                else return false;
                return true;
            }, MTpro.Edit.EditElement);

            Assert.Equal(new[] { "CustomMessageBox", "FormEditElement" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(700d, ConstructionTests.Tree().GetElements().Single().L.Value);
            CBox3D box = Body().GetBodyBox();
            // The product of the three extents is compared, so the check holds whichever axis each
            // size lies along: 700 * 500 * 18 = 6,300,000.
            Assert.Equal(700d * 500d * 18d, (box.UpperRight.x - box.LowerLeft.x) * (box.UpperRight.y - box.LowerLeft.y) * (box.UpperRight.z - box.LowerLeft.z), 3);
        }

        [Fact]
        public void CM_CopiesThePickedPositionUnderTheNextName()
        {
            Cabinet();
            // The board's placed box is taken before the copy, so the copy's offset can be
            // measured from it.
            CBox3D board = Host.PlacedBox(Body());
            // The outline line picks P1, and the point is where the copy's insert point goes.
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "point 1600 250 0");
            string next = MelbeMex.Global.PosNr.GetNextPos();
            var shown = Answer.Dialogs(form =>
            {
                // The choice box gets btn1, the position path. The insert point and copy dialogs
                // are confirmed, and the closing MessageBox is declined.
                if (form is VelraLin.CustomMessageBox)
                    Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn1").PerformClick();
                else if (form is MTpro.FormInsertPoint || form is MTpro.FormCopyMove)
                    Answer.Press(form, "OK");
                else return false;
                return true;
            }, MTpro.Edit.CopyMove);

            // The copy keeps its own name: the question whether copies count as the original is not answered yes.
            Assert.Equal(new[] { "CustomMessageBox", "FormInsertPoint", "FormCopyMove", "MessageBox" }, shown.Select(s => s.Split(':')[0]));
            // The names are sorted, so the check does not depend on the order of the entities.
            Assert.Equal(new[] { next, "P1" }, Host.Entities.OfType<CMegaMacro>().Select(m => m.name).OrderBy(n => n));
            Assert.Equal(2, Host.Entities.Count(e => e.type == MegaType.MT_OBJ3D));
            // The insert point (the first choice: front bottom left) lies on the picked point: the copy's origin is as far behind it as the position is deep.
            var copy = new ElvoRix.MTpro.MTproMacro(Host.Entities.OfType<CMegaMacro>().Single(m => m.name == next));
            // With a depth of 560, for example, the copy's origin would lie at y = 250 + 560 =
            // 810.
            Assert.Equal(new[] { 1600d, 250d + copy.BasicInfo.Depth, 0d }, new[] { copy.Position.x, copy.Position.y, copy.Position.z });
            CBox3D moved = Host.PlacedBox((CMegaObj3D)Host.Entities.Last(e => e.type == MegaType.MT_OBJ3D));
            // The copied board moves by the same offset as the origin: 1600 in x, and 250 plus the
            // depth in y.
            Assert.Equal(board.LowerLeft.x + 1600d, moved.LowerLeft.x, 3);
            Assert.Equal(board.LowerLeft.y + 250d + copy.BasicInfo.Depth, moved.LowerLeft.y, 3);
        }

        [Fact]
        public void CM_CopiesTheSelectedElement_AndLeavesTheOriginalWhereItWas()
        {
            uint board = Cabinet();
            CBox3D before = Host.PlacedBox(Body());
            // Both points share y = -22, so the move is 250 in x and 800 in z.
            Host.Picks("select " + board, "point 0 -22 0", "point 250 -22 800");
            var shown = Answer.Dialogs(form =>
            {
                // btn2 leads to the selected elements instead of the picked position.
                if (form is VelraLin.CustomMessageBox)
                    Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn2").PerformClick();
                else if (form is MTpro.FormCopyMove)
                    Answer.Press(form, "OK");
                else return false;
                return true;
            }, MTpro.Edit.CopyMove);

            Assert.Equal(new[] { "CustomMessageBox", "FormCopyMove" }, shown.Select(s => s.Split(':')[0]));
            // The original stays where it was; the copy lies as far from it as the second point from the first.
            var boxes = Host.Entities.OfType<CMegaObj3D>().Select(Host.PlacedBox).ToList();
            // The boxes come in entity order, the original first and then the copy, and each is
            // rounded to three places before the comparison.
            Assert.Equal(new[] { before.LowerLeft.x, before.LowerLeft.y, before.LowerLeft.z, before.LowerLeft.x + 250, before.LowerLeft.y, before.LowerLeft.z + 800 },
                boxes.SelectMany(b => new[] { b.LowerLeft.x, b.LowerLeft.y, b.LowerLeft.z }).Select(v => System.Math.Round(v, 3)));
        }

        [Fact]
        public void RE_RotatesThePickedBoardByTheTypedAngle()
        {
            uint board = Cabinet();
            CBox3D before = Host.PlacedBox(Body());
            Host.Picks("entity " + board, "point 0 0 0", "point 100 100 0", "cancel");
            var shown = Answer.Dialogs(form =>
            {
                if (form is MTpro.FormRotate)
                    Answer.Press(form, "OK");
                else if (form.GetType() == typeof(Form))
                {
                    // The angle is typed into a plain Form prompt and confirmed by its OK button.
                    Answer.Boxes(form)[0].Text = "90";
                    Answer.Controls(form).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                }
                else return false;
                return true;
            }, MTpro.Edit.Rotate);

            Assert.Equal(new[] { "FormRotate", "Form" }, shown.Select(s => s.Split(':')[0]));
            // The angle lands in the element's Rz parameter.
            Assert.Equal(90d, ConstructionTests.Tree().GetElements().Single().Rz.Value);
            // The body turned a quarter about Z: its extents in x and y swapped.
            CBox3D after = Host.PlacedBox(Body());
            // A body that spanned a in x and b in y before the turn now spans b in x and a in y.
            Assert.Equal(before.UpperRight.y - before.LowerLeft.y, after.UpperRight.x - after.LowerLeft.x, 3);
            Assert.Equal(before.UpperRight.x - before.LowerLeft.x, after.UpperRight.y - after.LowerLeft.y, 3);
        }

        [Fact]
        public void CT_ChangesTheTypeOfThePickedElement()
        {
            uint board = Cabinet();
            Host.Picks("entity " + board, "cancel");
            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormSelectEnum)) return false;
                // The list box holds the ElementTypes values, so Shelf is selected as a value, not
                // as text.
                Answer.Controls(form).OfType<ListBox>().Single().SelectedItem = MelbeMex.ElementTypes.Shelf;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.ExChangeElementType);

            Assert.Equal(new[] { "FormSelectEnum" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(MelbeMex.ElementTypes.Shelf, ConstructionTests.Tree().GetElements().Single().Type);
        }

        /// <summary>PEE on the board, also with the position's outline line (no element) selected first.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PEE_SetsTheWidthOfTheSelectedBoard(bool outlineFirst)
        {
            uint board = Cabinet();
            // The trailing space separates the line id from the board id within a single select
            // pick; without the outline, only the board is selected.
            string line = outlineFirst ? Host.Entities.First(e => e.type == MegaType.MT_LINE).id + " " : "";
            Host.Picks("select " + line + board, "cancel");
            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormEditLWT)) return false;
                // The third box is the width; the length and thickness stay at 600 and 18.
                Answer.Boxes(form)[2].Text = "400";
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.EditLWT);

            Assert.Equal(new[] { "FormEditLWT" }, shown.Select(s => s.Split(':')[0]));
            var element = ConstructionTests.Tree().GetElements().Single();
            Assert.Equal(new[] { 600d, 400d, 18d }, new[] { element.L.Value, element.W.Value, element.T.Value });
            CBox3D box = Body().GetBodyBox();
            // 600 * 400 * 18 = 4,320,000, which checks that the body was redrawn with the new
            // width.
            Assert.Equal(600d * 400d * 18d, (box.UpperRight.x - box.LowerLeft.x) * (box.UpperRight.y - box.LowerLeft.y) * (box.UpperRight.z - box.LowerLeft.z), 3);
        }
    }
}
