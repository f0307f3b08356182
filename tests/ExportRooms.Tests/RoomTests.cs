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
        public void Hide_HidesThePickedWallAndMarksItHidden_ShowAllShowsTheRoomAgain()
        {
            // A room macro holding one wall macro with its body (ids 1..5: room, wall, body, ends).
            Host.Reset("entity 3", "cancel", "entity 3");
            var room = new AlsaZo.Macro("Room1");
            room.Info.Add("Type=Room");
            room.AddMacro("Wall1", null);
            room.AddItem(AlsaZo.Obj3D.CreateCuboid(4000, 100, 2500, new AlsaZo.CMat44()));
            room.AddEndMacro();
            room.CreateMacro();
            Assert.Empty(Dialogs.Closing(Telvoro.Telvoro.Hide));

            var ents = Host.Entities();
            var wall = ents.OfType<AlsaZo.CMegaMacro>().Single(m => m.name == "Wall1");
            Assert.True(wall.IsInvisible);
            Assert.True(ents.OfType<AlsaZo.CMegaObj3D>().Single().IsInvisible);
            Assert.False(ents.OfType<AlsaZo.CMegaMacro>().Single(m => m.name == "Room1").IsInvisible);
            Assert.True(new ElvoRix.Macro3D(wall, true).Minfo.ReadBool("Hidden"));

            Assert.Empty(Dialogs.Closing(Telvoro.Telvoro.Show));
            Assert.All(Host.Entities(), e => Assert.False(e.IsInvisible));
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
