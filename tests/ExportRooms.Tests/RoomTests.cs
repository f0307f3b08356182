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
            Assert.StartsWith("FormTelvoro:", Assert.Single(Answer.Dialogs(form =>
            {
                if (!(form is Telvoro.FormTelvoro)) return false;
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
                return true;
            }, Telvoro.Telvoro.NewRoom)));
            Assert.Empty(Host.Entities);
            Assert.Contains("pick point: cancel", Host.Log);
        }

        /// <summary>
        /// Runs a room command, pressing OK on its room dialog once (shown again, it is cancelled);
        /// returns the dialogs that opened.
        /// </summary>
        private static string[] Run(System.Action command)
        {
            int oks = 0;
            return Answer.Dialogs(form =>
            {
                if (!(form is Telvoro.FormTelvoro) || oks++ > 0) return false;
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
                return true;
            }, command).Select(x => x.Split(':')[0]).ToArray();
        }

        /// <summary>NEW: a rectangular room with its corner at the origin; returns the id of its first body.</summary>
        private static uint NewRoom()
        {
            Host.Reset("point 0 0 0");
            Assert.Equal(new[] { "FormTelvoro" }, Run(Telvoro.Telvoro.NewRoom));
            return Host.Entities.OfType<AlsaZo.CMegaObj3D>().First().id;
        }

        [Fact]
        public void New_WithOk_BuildsTheRoomAtThePickedCorner()
        {
            NewRoom();
            var ents = Host.Entities;
            Assert.Equal("Room1", ents.OfType<AlsaZo.CMegaMacro>().First().name);
            Assert.True(ents.OfType<AlsaZo.CMegaObj3D>().Count() >= 4);
        }

        [Fact]
        public void Edit_RebuildsThePickedRoom()
        {
            uint body = NewRoom();
            int count = Host.Entities.Count;
            Host.Picks("entity " + body);
            // OK redraws the room and shows the dialog again, for the next change.
            Assert.Equal(new[] { "FormTelvoro", "FormTelvoro" }, Run(Telvoro.Telvoro.EditRoom));
            Assert.Equal("Room1", Host.Entities.OfType<AlsaZo.CMegaMacro>().First().name);
            Assert.Equal(count, Host.Entities.Count);
        }

        [Fact]
        public void Hide_HidesThePickedWallAndMarksItHidden_ShowAllShowsTheRoomAgain()
        {
            // A room macro holding one wall macro with its body (ids 1..5: room, wall, body, ends).
            // The room's placing point first (the host asks it), then the command's picks.
            Host.Reset("point 0 0 0", "entity 3", "cancel", "entity 3");
            var room = new AlsaZo.Macro("Room1");
            room.Info.Add("Type=Room");
            room.AddMacro("Wall1", null);
            room.AddItem(AlsaZo.Obj3D.CreateCuboid(4000, 100, 2500, new AlsaZo.CMat44()));
            room.AddEndMacro();
            room.CreateMacro();
            Assert.Empty(Dialogs.Closing(Telvoro.Telvoro.Hide));

            var ents = Host.Entities;
            var wall = ents.OfType<AlsaZo.CMegaMacro>().Single(m => m.name == "Wall1");
            Assert.True(wall.IsInvisible);
            Assert.True(ents.OfType<AlsaZo.CMegaObj3D>().Single().IsInvisible);
            Assert.False(ents.OfType<AlsaZo.CMegaMacro>().Single(m => m.name == "Room1").IsInvisible);
            Assert.True(new ElvoRix.Macro3D(wall, true).Minfo.ReadBool("Hidden"));

            Assert.Empty(Dialogs.Closing(Telvoro.Telvoro.Show));
            Assert.All(Host.Entities, e => Assert.False(e.IsInvisible));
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
            Drawing.Cabinet("P1");
            int count = Host.Entities.Count;
            Assert.StartsWith("FormCnc:", Dialogs.Closing(Cnc3D.Cnc.MainFunction).First());
            Assert.Equal(count, Host.Entities.Count);
        }
    }
}
