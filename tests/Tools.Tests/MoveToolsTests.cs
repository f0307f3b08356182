/*
 * Tests the MM and TXTM move tools. Macro positions are read through MTproMacroList before and
 * after each run, and texts are read back by id. MM takes a picked macro and an entered form, and
 * TXTM takes a picked text and a picked point. A cancel ends each tool's pick loop.
 */
using System.Linq;
using AlsaZo;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;

namespace Tools.Tests
{
    /// <summary>The tools that move macros and texts: MM, TXTM.</summary>
    [Collection("MTpro")]
    public class MoveToolsTests
    {
        public MoveToolsTests(MTproStart start)
        {
        }

        [Fact]
        public void MM_MovesThePickedMacroByTheEnteredDistance()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            // The start x is read first so the relative move can be checked against it.
            double x = new MTproMacroList(true, true, false).Single().Position.x;
            Host.Picks("entity " + board.id, "cancel");
            int shown = 0;

            var forms = Command.Run(ElvoRix.Tools.MacMove, form =>
            {
                if (shown++ > 0) return false;
                // The first box is the distance; Relative stays checked, so 100 is added to the
                // current x.
                Answer.Boxes(form)[0].Text = "100";
                Answer.Press(form, "OK");
                return true;
            });

            Assert.Equal(2, forms.Count);
            // Starting from x, the macro must end at x + 100.
            Assert.Equal(x + 100, new MTproMacroList(true, true, false).Single().Position.x, 6);
        }

        [Fact]
        public void MM_NotRelative_PlacesThePickedMacroAtTheEnteredPointAndAngle()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            // The same macro twice: an absolute angle turns it to 90° both times.
            Host.Picks("entity " + board.id, "entity " + board.id, "cancel");
            int shown = 0;

            var forms = Command.Run(ElvoRix.Tools.MacMove, form =>
            {
                if (shown++ > 0) return false;
                Answer.Boxes(form)[0].Text = "100";
                // The fourth box takes the angle in degrees.
                Answer.Boxes(form)[3].Text = "90";
                Answer.Controls(form).OfType<System.Windows.Forms.CheckBox>().Single(c => c.Text == "Relative").Checked = false;
                Answer.Press(form, "OK");
                return true;
            });

            Assert.Equal(2, forms.Count);
            MTproMacro mac = new MTproMacroList(true, true, false).Single();
            Assert.Equal(100, mac.Position.x, 6);
            // Phi is stored in radians: π/2 * 180 / π gives 90.
            Assert.Equal(90, mac.Phi * 180 / System.Math.PI, 6);
        }

        [Fact]
        public void TXTM_MovesThePickedTextToThePickedPoint()
        {
            Host.Reset();
            var text = new CMegaTextLine("Door");
            text.pntStart = new CPoint2D(10, 10);
            text.CreateEntity();
            // Picks the text, then the target point, then cancels to end the tool.
            Host.Picks("entity " + text.id, "point 40 50 0", "cancel");

            Assert.Empty(Command.Run(ElvoRix.Tools.TextMove));

            CMegaTextBase moved = (CMegaTextBase)CMegaEntity.GetEntity(text.id);
            // The start point moves from (10, 10) to the picked (40, 50).
            Assert.Equal(new[] { 40.0, 50 }, new[] { moved.pntStart.x, moved.pntStart.y });
        }

        [Fact]
        public void TXTM_CancelledPoint_LeavesTheText()
        {
            Host.Reset();
            var text = new CMegaTextLine("Door");
            text.pntStart = new CPoint2D(10, 10);
            text.CreateEntity();
            // Without a queued point the cancel answers the point prompt, so nothing moves.
            Host.Picks("entity " + text.id, "cancel");

            Assert.Empty(Command.Run(ElvoRix.Tools.TextMove));

            CMegaTextBase kept = (CMegaTextBase)CMegaEntity.GetEntity(text.id);
            Assert.Equal(new[] { 10.0, 10 }, new[] { kept.pntStart.x, kept.pntStart.y });
        }
    }
}
