using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The variable texts of title blocks (ElvoRix.VarText): VTADD, VTSET.</summary>
    [Collection("MTpro")]
    public class VarTextTests
    {
        public VarTextTests(MTproStart start)
        {
        }

        private static uint Text(params string[] astr)
        {
            var block = new CMegaTextBlock(astr, 0, 0);
            block.CreateEntity();
            return block.id;
        }

        [Fact]
        public void VTADD_MakesThePickedTextTheVariableOfAnOrderField()
        {
            Host.Reset();
            Host.SetField("sm_currentFile", "/tmp/head.mac");
            uint text = Text("", "ACME");
            Host.Picks("entity " + text);
            int asked = 0;

            var shown = Command.Run(VarText.AddText, f =>
            {
                if (!(f is MelbeMex.FormNewCombobox) || asked++ > 0) return false;
                Answer.Controls(f).OfType<ComboBox>().First().SelectedItem = "OR_CUST";
                Answer.Press(f, "OK");
                return true;
            });

            Assert.Equal(2, shown.Count(s => s.StartsWith("FormNewCombobox")));
            var block = (CMegaTextBlock)CMegaEntity.GetEntity(text);
            Assert.Equal(new[] { "OR_CUST", "ACME" }, block.astr);
            Assert.Equal(TextParametricFlags.MR_VARTEXT, block.fVar);
        }

        [Fact]
        public void VTADD_OnADrawing_IsRefused()
        {
            Host.Reset();
            Host.SetField("sm_currentFile", "/tmp/plan.prt");

            Assert.Equal(new[] { "MessageBox: Vpis deluje pri odprtem makru, ne risbi!" }, Command.Run(VarText.AddText));
        }

        [Fact]
        public void VTSET_FillsTheVariableTextsOfTheSheet()
        {
            Host.Reset();
            uint sid = Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "Front", width = 420, height = 297 }, true);
            uint layout = Text("LAYOUT", "?"), sheet = Text("SHEET", "xx");
            foreach (uint id in new[] { layout, sheet })
            {
                var block = (CMegaTextBlock)CMegaEntity.GetEntity(id);
                block.fVar = TextParametricFlags.MR_VARTEXT;
                block.ExChangeEntity();
            }

            Command.Run(VarText.SetText, f =>
            {
                if (!(f is FormVarText)) return false;
                Answer.Press(f, "OK");
                return true;
            });

            Assert.Equal("Front", ((CMegaTextBlock)CMegaEntity.GetEntity(layout)).astr[1]);
            Assert.Equal(sid.ToString(), ((CMegaTextBlock)CMegaEntity.GetEntity(sheet)).astr[1]);
        }

        [Fact]
        public void VTSET_WithoutASheet_DoesNothing()
        {
            Host.Reset();

            Assert.Empty(Command.Run(VarText.SetText));
        }
    }
}
