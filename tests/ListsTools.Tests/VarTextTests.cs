using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The variable texts of title blocks (ElvoRix.VarText): VTADD, VTSET, where they refuse.</summary>
    [Collection("MTpro")]
    public class VarTextTests
    {
        public VarTextTests(MTproStart start)
        {
        }

        [Fact]
        public void VTADD_OnADrawing_IsRefused()
        {
            Host.Reset();
            Host.SetField("sm_currentFile", "/tmp/plan.prt");

            Assert.Equal(new[] { "MessageBox: Vpis deluje pri odprtem makru, ne risbi!" }, Command.Run(VarText.AddText));
        }

        [Fact]
        public void VTSET_WithoutASheet_DoesNothing()
        {
            Host.Reset();

            Assert.Empty(Command.Run(VarText.SetText));
        }
    }
}
