/*
 * Checks the room commands of Telvoro and the other commands of this area. These are the room
 * dialog and corner pick, hiding and showing walls, the parser self-test, the Cnc3D dialog and
 * writing CNC programs for two machine types. Host.Reset queues the answers to the host's picks in
 * order and Host.Log records the requests. Room tests go through Run, which presses OK on the room
 * dialog once. The CNC theory builds its material and element through SQL, places a one-panel
 * cabinet, cuts a hole into it and compares the written program text.
 */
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
            // The queued cancel answers the corner pick. In the first run the dialog itself is
            // cancelled; in the second it gets OK and the pick is cancelled. Either way the
            // drawing must stay empty.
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
                // oks++ > 0 lets only the first FormTelvoro get OK. The result keeps each dialog's
                // name before its colon.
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
            // The first macro must be named Room1 and hold at least four bodies.
            Assert.Equal("Room1", ents.OfType<AlsaZo.CMegaMacro>().First().name);
            Assert.True(ents.OfType<AlsaZo.CMegaObj3D>().Count() >= 4);
        }

        [Fact]
        public void Hide_HidesThePickedWallAndMarksItHidden_ShowAllShowsTheRoomAgain()
        {
            // A room macro holding one wall macro with its body (ids 1..5: room, wall, body, ends).
            // The room's placing point first (the host asks it), then the command's picks.
            Host.Reset("point 0 0 0", "entity 3", "cancel", "entity 3");
            // The room is built in order as macro, nested wall macro, cuboid body and end macro.
            // CreateMacro then writes it, taking the first queued point.
            var room = new AlsaZo.Macro("Room1");
            room.Info.Add("Type=Room");
            room.AddMacro("Wall1", null);
            room.AddItem(AlsaZo.Obj3D.CreateCuboid(4000, 100, 2500, new AlsaZo.CMat44()));
            room.AddEndMacro();
            room.CreateMacro();
            // Hide takes the entity 3 pick, then the cancel ends it. The second entity 3 answer is
            // left over.
            Assert.Empty(Dialogs.Closing(Telvoro.Telvoro.Hide));

            var ents = Host.Entities;
            var wall = ents.OfType<AlsaZo.CMegaMacro>().Single(m => m.name == "Wall1");
            Assert.True(wall.IsInvisible);
            Assert.True(ents.OfType<AlsaZo.CMegaObj3D>().Single().IsInvisible);
            Assert.False(ents.OfType<AlsaZo.CMegaMacro>().Single(m => m.name == "Room1").IsInvisible);
            // The Hidden flag is read from the wall macro's info, and the room macro itself must
            // stay visible.
            Assert.True(new ElvoRix.Macro3D(wall, true).Minfo.ReadBool("Hidden"));

            Assert.Empty(Dialogs.Closing(Telvoro.Telvoro.Show));
            Assert.All(Host.Entities, e => Assert.False(e.IsInvisible));
        }

        [Fact]
        public void Mpt_RunsTheParserTests()
        {
            // MathParserTests reports success in a single message box.
            Assert.Equal(new[] { "MessageBox: All tests OK!" }, Dialogs.Closing(() => MelbeMex.SelroDor.MathParserTests.Run(null)));
        }

        [Fact]
        public void Cnc3D_OpensItsDialog_AndACancelLeavesTheDrawing()
        {
            Host.Reset();
            Drawing.Cabinet("P1");
            // The entity count is taken first so the check after cancelling compares against it.
            int count = Host.Entities.Count;
            Assert.StartsWith("FormCnc:", Dialogs.Closing(Cnc3D.Cnc.MainFunction).First());
            Assert.Equal(count, Host.Entities.Count);
        }

        [Theory]
        [InlineData(typeof(Cnc3D.CncSettingsMach3), 1, "G01 X600 Y0", "G01 X100 Y50 Z6.00 F10000\nZ-12")]
        [InlineData(typeof(Cnc3D.CncSettingsWoodWop), 3, "L=\"600\"\nKM=\"Dolzina\"\nB=\"400\"\nKM=\"Sirina\"\nD=\"18\"", "XA=\"100\"\nYA=\"50\"\nLA=\"8\"\nBR=\"8\"\nRD=\"4\"\nTI=\"12\"")]
        public void Cnc3D_WritesTheCncPanelsOutlineAndTheHoleCutIntoIt(System.Type machine, int ks, string outline, string hole)
        {
            // UPDATE OR INSERT ... MATCHING writes the row by its key, so repeated runs keep one
            // material and one element. The element uses that 18 mm material and has EL_CNC set to
            // 1.
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_ID, MAT_FACT, MAT_REST) VALUES (@p0, @p0, 18, @p1, 1, 0) MATCHING (MAT_KEY)", "CNCMAT", 9241);
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_MAT1_KEY, EL_MAT1_QTY, EL_MAT1_THK, EL_CNC) VALUES (@p0, @p0, @p1, 1, 18, 1) MATCHING (EL_KEY)", "CNCEL", "CNCMAT");
            Host.Reset("point 0 0 0");
            var pos = new ElvoRix.MTpro.PositionNode("P1", 600, 400, 18);
            var bottom = new ElvoRix.MTpro.CuboidNode("P1");
            bottom.Elem.Value = "CNCEL";
            bottom.L.Value = 600; bottom.W.Value = 400; bottom.T.Value = 18; bottom.Ks.Value = ks;
            pos.Nodes.Add(bottom, false);
            var mac = ElvoRix.MTpro.MTproMacro.Create(pos, new ElvoRix.MTpro.MTproBasicInfo("P1"));
            var panel = Host.Entities.OfType<AlsaZo.CMegaObj3D>().Single();
            // A hole 8 mm, 12 deep from the top at (100, 50), as the drilling module draws it (which needs
            // its licence, absent here); CH cuts it into the panel. Ks 3 stands the panel up (its length along z).
            AlsaZo.CBox3D box = panel.GetBodyBox();
            var ecs = new AlsaZo.CMat44();
            // The hole's origin is 100 and 50 from the body box's lower-left corner and 12 below
            // its top.
            ecs.Move(box.LowerLeft.x + 100, box.LowerLeft.y + 50, box.UpperRight.z - 12);
            // Multiplying by panel.ecs carries the local move into the panel's frame.
            var drill = AlsaZo.Obj3D.CreateCylinder(20, 4, ecs * panel.ecs);
            drill.appl.id = 1;
            // pholeflag marks the cylinder as a drilled hole, the kind that Holes.Create cuts into
            // the panel.
            AlsaZo.CApplicationDataExtension.SetEid(drill.appl, 0, ElvoRix.EntityFlags.pholeflag);
            drill.CreateAndDispose(ElvoRix.Macro3D.FindLastId(mac.id));
            Host.Picks("entity " + panel.id);
            // Holes.Create must run without showing any dialog.
            Assert.Empty(Command.Run(MTpro.Holes.Create));
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cnc3d-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            var settings = (Cnc3D.CncSettingsBase)System.Activator.CreateInstance(machine);
            // As FormCnc's Add makes a profile (its members are internal).
            foreach (string step in new[] { "SetDefaultSettings", "AddDefaultTools" })
                machine.GetMethod(step, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(settings, null);
            // Programs are written into a fresh temporary folder, so exactly one file is expected
            // there.
            settings.Path = dir;
            // The panel selected, Yes to the question.
            Host.Picks("select " + Host.Entities.OfType<AlsaZo.CMegaObj3D>().Single().id);
            var old = Cnc3D.Cnc.Settings;
            // Cnc.Settings is static, so the profile is swapped in for the run and the old one is
            // put back afterwards.
            Cnc3D.Cnc.Settings = settings;
            var shown = Command.Run(() => Cnc3D.Cnc.CreateCncCode(Cnc3D.CncCreateTypes.Mode3D), null, "Želite izdelati programe?");
            Cnc3D.Cnc.Settings = old;

            Assert.Equal(new[] { "MessageBox: Želite izdelati programe?", "MessageBox: Datoteke so izdelane!" }, shown);
            // \r is stripped so the expected text, written with \n, matches.
            string text = System.IO.File.ReadAllText(System.IO.Directory.GetFiles(dir).Single()).Replace("\r", "");
            Assert.Contains(outline, text);
            Assert.Contains(hole, text);
            System.IO.Directory.Delete(dir, true);
        }
    }
}
