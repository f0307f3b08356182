/*
 * Runs the title-block commands VarText.AddText and VarText.SetText through Command.Run on a reset
 * host, answers the dialogs they show with callbacks, and then checks two things: the list of
 * shown dialogs, and the text entity read back through CMegaEntity.GetEntity. Each test first puts
 * in place the host state the command works on: the current file name, a layout sheet, the
 * entities and the pick it receives.
 */
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The variable texts of title blocks (ElvoRix.VarText): VTADD, VTSET, where they refuse.</summary>
    [Collection("MTpro")]
    public class VarTextTests
    {
        /// <summary>
        /// The collection fixture is accepted but not used; the tests work through the static Host,
        /// Command and Answer helpers.
        /// </summary>
        public VarTextTests(MTproStart start)
        {
        }

        [Fact]
        public void VTADD_MakesThePickedTextLineAVariableTextOfTheChosenField()
        {
            Host.Reset();
            // A file name ending .mac, on which the command goes ahead; the refusal test below
            // sets a .prt name instead.
            Host.SetField("sm_currentFile", "/tmp/head.mac");
            var line = new CMegaTextLine("12/2026");
            line.CreateEntity();
            // The new line's id becomes the host's pick, so the entity the command asks for is
            // this line.
            Host.Picks("entity " + line.id);
            int showing = 0;

            // The field is chosen, the text picked; the dialog shown again is cancelled.
            var shown = Command.Run(VarText.AddText, f =>
            {
                // Only the first FormNewCombobox gets the field name: on the second showing the
                // counter reaches 2, false is returned, and Command.Run deals with that dialog
                // itself.
                if (!(f is MelbeMex.FormNewCombobox) || ++showing > 1) return false;
                Answer.Controls(f).OfType<ComboBox>().Single().Text = "OR_ORDER_NR";
                Answer.Press(f, "OK");
                return true;
            });

            Assert.Equal(new[] { "FormNewCombobox", "FormNewCombobox" }, shown.Select(s => s.Split(':')[0]));
            var text = (CMegaTextBlock)CMegaEntity.GetEntity(line.id);
            // The picked single line has become a block: the chosen field name first, the original
            // text second, flagged as variable text.
            Assert.Equal(new[] { "OR_ORDER_NR", "12/2026" }, text.astr);
            Assert.Equal(TextParametricFlags.MR_VARTEXT, text.fVar);
        }

        [Fact]
        public void VTADD_OnADrawing_IsRefused()
        {
            Host.Reset();
            Host.SetField("sm_currentFile", "/tmp/plan.prt");

            // The refusal is the whole run: one message box with this text and no other dialog.
            Assert.Equal(new[] { "MessageBox: Vpis deluje pri odprtem makru, ne risbi!" }, Command.Run(VarText.AddText));
        }

        [Theory]
        [InlineData("1:1")]
        // A text filled earlier with two lines: the one line of the scale replaces both.
        [InlineData("1:1", "1:10")]
        public void VTSET_FillsTheScaleFromThePickedView_AndWritesTheTexts(params string[] lines)
        {
            Host.Reset();
            // A layout sheet is set up because, as the last test shows, without one the command
            // shows nothing.
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "Front", width = 420, height = 297 }, true);
            new CMegaTextLine("Scale").CreateEntity();
            // MERILO is the block's first line, the field name; the inline data supplies the one
            // or two lines it held before the command.
            var text = new CMegaTextBlock(new[] { "MERILO" }.Concat(lines).ToArray()) { fVar = TextParametricFlags.MR_VARTEXT };
            text.CreateEntity();
            var view = new CMegaDview { fac = 2 };
            view.CreateEntity();
            Host.Picks("entity " + view.id);
            int showing = 0;

            // First the scale button (a view is picked), then OK on the dialog shown again.
            var shown = Command.Run(VarText.SetText, f =>
            {
                if (!(f is FormVarText)) return false;
                // showing is 1 on the first FormVarText, so the scale button is pressed; every
                // later showing gets OK.
                Answer.Press(f, ++showing == 1 ? "Scale from view" : "OK");
                return true;
            });

            Assert.Equal(new[] { "FormVarText", "FormVarText" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { "MERILO", "1:2" }, ((CMegaTextBlock)CMegaEntity.GetEntity(text.id)).astr);
        }

        [Fact]
        public void VTSET_WithoutASheet_DoesNothing()
        {
            Host.Reset();

            // An empty list means the command returns before showing any dialog.
            Assert.Empty(Command.Run(VarText.SetText));
        }
    }
}
