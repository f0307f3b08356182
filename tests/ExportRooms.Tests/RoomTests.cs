using System.Linq;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>Room planning (Telvoro) and the other commands of this area.</summary>
    [Collection("MTpro")]
    public class RoomTests
    {
        public RoomTests(MTproStart start) { }

        [Fact]
        public void New_CancelledAtTheDialogOrTheCornerPick_DrawsNothing()
        {
            Host.Reset("cancel");
            Assert.StartsWith("FormTelvoro:", Assert.Single(Dialogs.Closing(Telvoro.Telvoro.NewRoom)));
            Assert.StartsWith("FormTelvoro:", Assert.Single(Answer.Accepting(Telvoro.Telvoro.NewRoom, "FormTelvoro")));
            Assert.Empty(Host.Entities());
            Assert.Contains("pick point: cancel", Host.Log());
        }

        [Fact]
        public void Mpt_RunsTheParserTests()
        {
            Assert.Equal(new[] { "MessageBox: All tests OK!" }, Dialogs.Closing(() => MelbeMex.SelroDor.MathParserTests.Run(null)));
        }

        [Fact]
        public void Cnc3D_OpensItsDialog_AndACancelLeavesTheDrawing()
        {
            Host.Reset();
            Host.Cabinet("P1");
            int count = Host.Entities().Count;
            Assert.StartsWith("FormCnc:", Dialogs.Closing(Cnc3D.Cnc.MainFunction).First());
            Assert.Equal(count, Host.Entities().Count);
        }
    }
}
