/*
 * Runs the room planner's commands end to end in the MTpro host that the shared collection fixture
 * starts. Host.Reset and Host.Picks queue the points, entities and cancels a command will ask for.
 * Command.Run runs the command and answers each dialog through a callback, and the tests then read
 * the resulting macros, their Minfo values and their placed boxes from Host.Entities. Most tests
 * begin with NewRoom or Fjxml, which reset the host and build a room, so tests do not depend on
 * each other. Entities are found by macro-name prefix, and a body by its place after its macro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace Rooms.Tests
{
    /// <summary>The room planner's commands (Telvoro) on a room built by NEW.</summary>
    [Collection("MTpro")]
    public class RoomCommandTests
    {
        /// <summary>
        /// Taking the fixture ties the class to the MTpro collection's shared start; the class
        /// keeps no instance state.
        /// </summary>
        public RoomCommandTests(MTproStart start) { }

        /// <summary>Runs a command; a dialog named form gets these text box values and OK (once), any other is cancelled.</summary>
        private static List<string> Run(Action command, string form = null, params string[] values)
        {
            return Run(command, form, 1, values);
        }

        /// <summary>As Run, pressing OK on the form this many times.</summary>
        private static List<string> Run(Action command, string form, int times, params string[] values)
        {
            // Command.Run calls the callback for each dialog shown and returns the list of those
            // dialogs; true means the form was handled, false leaves it to be cancelled. Once
            // times reaches 0, every later showing (even of the same form) is cancelled, which is
            // how a dialog that reopens after OK is ended.
            return Command.Run(command, f =>
            {
                if (times == 0 || f.Name != form) return false;
                // The dimension boxes, not those of the property grid.
                var boxes = Answer.Boxes(f).Where(b => b.Parent is TableLayoutPanel).ToList();
                // Read before any box is overwritten, so it records what the dialog offered.
                shownValues = boxes.Select(b => b.Text).ToList();
                // values map to the dimension boxes in order; a null skips a box and leaves its
                // text as shown.
                for (int i = 0; i < values.Length; i++) if (values[i] != null) boxes[i].Text = values[i];
                Answer.Press(f, "OK");
                times--;
                return true;
            });
        }

        /// <summary>What the last answered dialog's dimension boxes showed.</summary>
        private static List<string> shownValues;

        /// <summary>
        /// NEW: a room of these sizes (height, wall, ceiling, length, width) with its corner at
        /// (x, y); by default 4000 x 3000 at the origin.
        /// </summary>
        private static void NewRoom(int x = 0, int y = 0, params string[] sizes)
        {
            // Clears the drawing and queues the room's corner as the first pick.
            Host.Reset("point " + x + " " + y + " 0");
            // The default in the order height, wall, ceiling, length, width: a room 2500 high with
            // walls and ceiling 100 thick, 4000 x 3000.
            if (sizes.Length == 0) sizes = new[] { "2500", "100", "100", "4000", "3000" };
            // Exactly one showing: after its single OK, NEW does not show the dialog again.
            Assert.Equal(new[] { "FormTelvoro: Prostor" }, Run(Telvoro.Telvoro.NewRoom, "FormTelvoro", sizes));
        }

        private static CBox3D Box(uint body)
        {
            return Host.PlacedBox((CMegaObj3D)CMegaEntity.GetEntity(body));
        }

        private static void AssertBox(double[] expected, CBox3D box)
        {
            // Rounding to three decimals lets floating-point boxes match whole-millimetre
            // expectations; the order is the lower corner's x, y, z, then the upper corner's.
            Assert.Equal(expected, new[] { box.LowerLeft.x, box.LowerLeft.y, box.LowerLeft.z, box.UpperRight.x, box.UpperRight.y, box.UpperRight.z }.Select(v => Math.Round(v, 3)));
        }

        [Fact]
        public void Edit_ShowsTheRoomsSizes_AndRebuildsItWithTheTypedOnes()
        {
            NewRoom(1000, 500, "2700", "150", "200", "5200", "3600");
            Host.Picks("entity " + Body("Wall_"));
            // OK redraws the room and shows the dialog again, for the next change.
            Assert.Equal(new[] { "FormTelvoro: Prostor", "FormTelvoro: Prostor" },
                Run(Telvoro.Telvoro.EditRoom, "FormTelvoro", "2450", "170", "230", "4800", "3300"));
            // These are the sizes NEW gave, read before the typed ones replaced them.
            Assert.Equal(new[] { "2700", "150", "200", "5200", "3600" }, shownValues);
            // The edit rebuilds the room under the same name instead of adding a second one. The
            // ceiling then spans the 4800 x 3300 room plus the 170 wall on each side: x from 1000
            // - 170 = 830 to 1000 + 4800 + 170 = 5970, y from 330 to 3970, z from the height 2450
            // up by the 230 ceiling to 2680.
            Assert.Equal("Room1", Assert.Single(Macros("Room")).name);
            // The ceiling lies on the walls' outside, at the room's height.
            AssertBox(new double[] { 830, 330, 2450, 5970, 3970, 2680 }, Box(Body("Top_")));
        }

        /// <summary>The first body inside the first macro whose name starts with prefix.</summary>
        private static uint Body(string prefix)
        {
            // Finds the first macro with the prefix, then takes the first 3D body after it; this
            // relies on a macro's bodies following it in the entity list.
            var ents = Host.Entities;
            int at = ents.FindIndex(e => e is CMegaMacro && ((CMegaMacro)e).name.StartsWith(prefix));
            return ents.Skip(at).OfType<CMegaObj3D>().First().id;
        }

        private static List<CMegaMacro> Macros(string prefix)
        {
            return Host.Entities.OfType<CMegaMacro>().Where(m => m.name.StartsWith(prefix)).ToList();
        }

        /// <summary>SW: a partition wall from (1000,0) to (1000,2000).</summary>
        private static void SubWall()
        {
            NewRoom();
            // Picks the room's wall, then the partition's start and end; the cancel ends the point
            // input.
            Host.Picks("entity " + Body("Wall_"), "point 1000 0 0", "point 1000 2000 0", "cancel");
            // The partition dialog is answered once with the values it shows.
            Run(Telvoro.Telvoro.AddSubWall, "FormTelvoro");
            Assert.Single(Macros("SubWall_"));
        }

        [Fact]
        public void Esw_GivesEveryWallOfThePartitionTheNewThickness()
        {
            SubWall();
            Host.Picks("entity " + Body("SubWall_"));
            // Answered once with 200 in the first box; the partition dialog is not shown again.
            Assert.Equal(new[] { "FormTelvoro: Predelna stena" }, Run(Telvoro.Telvoro.EditSubWall, "FormTelvoro", "200"));
            // The walls listed after the SubWall_ macro belong to the partition; there must be
            // exactly one, and it carries the new thickness 200 in DebTelvoro.
            var walls = Host.Entities.SkipWhile(e => !(e is CMegaMacro && ((CMegaMacro)e).name.StartsWith("SubWall_")))
                .OfType<CMegaMacro>().Where(m => m.name.StartsWith("Wall_")).ToList();
            Assert.Single(walls);
            Assert.Equal("SubWall_Room1_1", Assert.Single(Macros("SubWall_")).name);
            Assert.All(walls, w => Assert.Equal(200, new ElvoRix.Macro3D(w, true).Minfo.ReadFloat("DebTelvoro")));
        }

        /// <summary>The openings' dialog starts from the types' own defaults: no saved template.</summary>
        private static void NoIzrezTemplate()
        {
            // File.Delete does nothing when the file is missing, so this can run before any
            // opening test.
            System.IO.File.Delete(System.IO.Path.Combine(MelbeMex.Global.Params.IniPath, "TelvoroIzrez.xml"));
        }

        [Fact]
        public void Izrvr_CutsTheOpeningOfTheTypedSizesIntoThePickedWall()
        {
            NewRoom();
            NoIzrezTemplate();
            Host.Picks("entity " + Body("Wall_"), "cancel");
            // Two showings: the answered one, then one that is cancelled. The typed 1100, 2150 and
            // 700 become the second to fourth fields of Izrez0, after a first field of 0.
            Assert.Equal(new[] { "FormIzrez: Izrez", "FormIzrez: Izrez" }, Run(Telvoro.Telvoro.Izrez, "FormIzrez", "1100", "2150", "700"));
            var wall = new ElvoRix.Macro3D(Macros("Wall_")[0], true);
            Assert.StartsWith("0;1100;2150;700;", wall.Minfo.ReadString("Izrez0", ""));
        }

        /// <summary>EPOL: the room's outline drawn as a polyline to edit.</summary>
        private static CMegaPolyLine EditPolyline()
        {
            NewRoom();
            Host.Picks("entity " + Body("Wall_"));
            // EPOL shows no dialog and must draw exactly one polyline.
            Assert.Empty(Run(Telvoro.Telvoro.EditPolyline));
            return Assert.Single(Host.Entities.OfType<CMegaPolyLine>());
        }

        [Fact]
        public void Epol_DrawsTheOutlineAndNotesItInTheRoom()
        {
            var poly = EditPolyline();
            // The outline is closed: five points running round the 4000 x 3000 room from the
            // origin, with the last one back at the first corner.
            Assert.Equal(new[] { 0.0, 4000, 4000, 0, 0 }, poly.ppt.Select(p => p.pnt.x));
            Assert.Equal(new[] { 0.0, 0, 3000, 3000, 0 }, poly.ppt.Select(p => p.pnt.y));
            // The room keeps the polyline's id, as text, under EditPoly.
            Assert.Equal(poly.id.ToString(), new ElvoRix.Macro3D(Macros("Room1")[0], true).Minfo.ReadString("EditPoly"));
        }

        [Fact]
        public void Endpol_RebuildsTheWallsOnTheEditedOutlineAndDeletesIt()
        {
            var poly = EditPolyline();
            var ppt = poly.ppt;
            ppt[1].pnt = new CPoint2D(5000, 0);
            poly.ppt = ppt;
            // ppt is changed on a copy and assigned back, then ExChangeEntity stores the changed
            // polyline in the drawing before ENDPOL reads it.
            poly.ExChangeEntity();
            Host.Picks("entity " + Body("Wall_"));
            Assert.Empty(Run(Telvoro.Telvoro.EndEditPolyline));
            Assert.Empty(Host.Entities.OfType<CMegaPolyLine>());
            // The first wall now ends at the moved second corner.
            Assert.Equal(new CPoint2D(5000, 0), new ElvoRix.Macro3D(Macros("Wall_")[0], true).Minfo.ReadPoint2D("PptEnd"));
        }

        [Fact]
        public void Addp_InsertsThePickedPointIntoItsSegment()
        {
            var poly = EditPolyline();
            // Picking the polyline at (2000, 0) places a new point in the segment from (0, 0) to
            // (4000, 0); five points become six, and the new one sits at index 1.
            Host.Picks("entity " + poly.id + " 2000 0 0");
            Assert.Empty(Run(Telvoro.Telvoro.AddPointToPoly));
            var ppt = ((CMegaPolyLine)CMegaEntity.GetEntity(poly.id)).ppt;
            Assert.Equal(6, ppt.Length);
            Assert.Equal(new CPoint2D(2000, 0), ppt[1].pnt);
        }

        [Fact]
        public void Corrp_MovesThePickedCornerToTheNewPoint()
        {
            var poly = EditPolyline();
            // The corner markers follow the polyline: the second corner's is the second one drawn.
            Host.Picks("entity " + poly.id, "entity " + (poly.id + 2), "point 5000 0 0", "cancel");
            Assert.Empty(Run(Telvoro.Telvoro.CorrectPolyPoint));
            // ppt[1] is the second corner, moved from (4000, 0) to (5000, 0).
            Assert.Equal(new CPoint2D(5000, 0), ((CMegaPolyLine)CMegaEntity.GetEntity(poly.id)).ppt[1].pnt);
        }

        [Fact]
        public void Eizr_WritesTheEditedOpeningIntoTheWall()
        {
            NewRoom();
            Host.Picks("entity " + Body("Wall_"), "cancel");
            // The first opening is made with the values the dialog shows, unchanged.
            Run(Telvoro.Telvoro.Izrez, "FormIzrez");
            string before = new ElvoRix.Macro3D(Macros("Wall_")[0], true).Minfo.ReadString("Izrez0");
            // Picks the wall, then one cancel for each of the two prompts that follow.
            Host.Picks("entity " + Body("Wall_"), "cancel", "cancel");
            Assert.Equal(new[] { "FormIzrez: Izrez" }, Run(Telvoro.Telvoro.EditIzrez, "FormIzrez", "1234"));
            string after = new ElvoRix.Macro3D(Macros("Wall_")[0], true).Minfo.ReadString("Izrez0");
            Assert.NotEqual(before, after);
            // Only the second field, filled from the first box, is checked; 1234 replaces it.
            Assert.Equal("1234", after.Split(';')[1]);
        }

        [Fact]
        public void Izrst_CutsTheRoofWindowIntoThePickedCeiling_WhichStaysInPlace()
        {
            // Ceiling 200 on walls 150, 5200 x 3600 at (1000, 500): its box runs from 1000 - 150 =
            // 850 to 1000 + 5200 + 150 = 6350 in x, 350 to 4250 in y and 2700 to 2900 in z, before
            // and after the cut.
            NewRoom(1000, 500, "2700", "150", "200", "5200", "3600");
            NoIzrezTemplate();
            uint top = Body("Top_");
            // The ceiling is picked first, then a wall.
            Host.Picks("entity " + top, "entity " + Body("Wall_"));
            Assert.Equal(new[] { "FormIzrez: Izrez", "FormIzrez: Izrez" }, Run(Telvoro.Telvoro.IzrezStrop, "FormIzrez", "1300", "900", "600"));
            // The roof window's record starts with 7 where a wall opening's starts with 0,
            // followed by the typed sizes in the same order.
            Assert.StartsWith("7;1300;900;600;", new ElvoRix.Macro3D(Macros("Top_")[0], true).Minfo.ReadString("Izrez0", ""));
            AssertBox(new double[] { 850, 350, 2700, 6350, 4250, 2900 }, Box(top));
        }

        [Fact]
        public void Rez_AddsTheAtticCutThroughThreeWallPointsToTheRoom()
        {
            NewRoom();
            string wall = "entity " + Body("Wall_");
            // The same wall is picked three times (one point each), then cancel.
            Host.Picks(wall, wall, wall, "cancel");
            // Each point shows its own dialog, so there are three showings, all answered.
            Assert.Equal(3, Run(Telvoro.Telvoro.MansardaRez, "FormMansardaRezPoint", 3).Count);
            Assert.NotEqual("", new ElvoRix.Macro3D(Macros("Room1")[0], true).Minfo.ReadString("Rez0", ""));
            // No helper line remains in the drawing after the cut.
            Assert.Empty(Host.Entities.OfType<CMegaLine>());
        }

        [Fact]
        public void Rez_CutsThePickedWallsByThePlaneThroughTheirPoints()
        {
            NewRoom(1000, 500);
            // Finds wall i of Room1 by its exact macro name and returns the first body after it.
            Func<int, CMegaObj3D> wall = i => Host.Entities.SkipWhile(e => !(e is CMegaMacro) || ((CMegaMacro)e).name != "Wall_Room1_0_" + i).OfType<CMegaObj3D>().First();
            // Each pick gives a body and the point clicked on it. With 100 walls outside a room
            // spanning y 500 to 3500, y 450 lies inside the front wall and y 3550 inside the back
            // wall.
            Host.Picks("entity " + wall(0).id + " 1500 450 0", "entity " + wall(0).id + " 4500 450 0", "entity " + wall(2).id + " 4500 3550 0", "cancel");
            // Only the first box of each of the three dialogs receives 1000.
            Assert.Equal(3, Run(Telvoro.Telvoro.MansardaRez, "FormMansardaRezPoint", 3, "1000").Count);
            // The points lie 1000 from either end of the front wall at the room's height, and at the
            // knee height 1000 at the back wall's start: the plane falls 1500 over the room's 3000,
            // so the front wall's top stands at 2500 on the outline, the back wall's at 1050 inside.
            Assert.Equal(2500, Math.Round(Box(wall(0).id).UpperRight.z, 3));
            Assert.Equal(1050, Math.Round(Box(wall(2).id).UpperRight.z, 3));
        }

        [Fact]
        public void Eizrst_Corrs_Emr_AreUnderConstructionAndChangeNothing()
        {
            NewRoom();
            int count = Host.Entities.Count;
            // Each of the three commands shows only the under-construction message.
            foreach (Action command in new Action[] { Telvoro.Telvoro.EditIzrezStrop, Telvoro.Telvoro.CorrectPolySegment, Telvoro.Telvoro.EditMansardaRez })
                Assert.Equal(new[] { "MessageBox: Under construction!" }, Run(command));
            Assert.Equal(count, Host.Entities.Count);
        }

        [Fact]
        public void Assign_GivesTheSelectedPartsTheChosenMaterial()
        {
            NewRoom();
            uint body = Body("Wall_");
            Host.Picks("select " + body);
            var shown = Command.Run(Telvoro.Telvoro.AssignElem, f =>
            {
                // The form keeps its choice in the private selection field. On the first showing
                // Material is null, so it is set and OK is pressed; the next showing finds it set
                // and is left to be cancelled, which gives two showings.
                var selection = f.GetType().GetField("selection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                if (selection.GetType().GetProperty("Material").GetValue(selection) != null) return false;
                selection.GetType().GetProperty("Material").SetValue(selection, "Wood\\Oak");
                Answer.Press(f, "OK");
                return true;
            });
            Assert.Equal(2, shown.Count);
            // The chosen material lands in the wall body's element info, at Info[2].
            Assert.Equal("Wood\\Oak", new ElvoRix.ElemInfo(CMegaEntity.GetEntity(body).attr.iID).Info[2]);
        }

        /// <summary>FJXML: room R1 of a scan with these floor corners, ceiling height and further elements.</summary>
        private static void Fjxml(string corners, int height, string elements = "")
        {
            // No point is queued: the room comes from the file, not from a pick.
            Host.Reset();
            // The process id keeps test processes running side by side from sharing the file.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "room-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".xml");
            // Each corner x,y becomes a floor vertex (x,y,0); the ceiling's single vertex carries
            // only the height, as its z; elements adds further rooms or passages as raw XML.
            System.IO.File.WriteAllText(file, @"<?xml version=""1.0""?>
<FLEXICADXML><VERSION>1</VERSION><RESERVED>0</RESERVED><ROOMELEMENTS>
<Floor><LayerName Value=""R1.floor""/><Vertices>" + string.Concat(corners.Split(' ').Select(c => "<Vertex Value=\"(" + c + ",0)\"/>")) + @"</Vertices></Floor>
<Ceiling><LayerName Value=""R1.ceiling""/><Vertices><Vertex Value=""(0,0," + height + @")""/></Vertices></Ceiling>
<Wall><LayerName Value=""R1.wall1""/></Wall>" + elements + @"
</ROOMELEMENTS></FLEXICADXML>");
            // Answer.Files answers the Open dialog with the file, and that must be the only dialog
            // shown.
            var shown = Command.Run(() => new Telvoro.Flexijet().ReadRoomData(), Answer.Files(file));
            Assert.Equal(new string[] { "DialogForm: Open" }, shown);
            System.IO.File.Delete(file);
        }

        [Fact]
        public void Fjxml_BuildsTheScannedRoomWithItsPassage()
        {
            // A 900 x 2000 passage on R1's first wall, inserted 500 along it.
            Fjxml("0,0 4000,0 4000,3000 0,3000", 2600, @"
<Passage><LayerName Value=""R1.wall1""/><Width Value=""900""/><Height Value=""2000""/><InsertionPointProjectedOnPlane Value=""(500,0,0)""/></Passage>");
            var room = Assert.Single(Macros("RoomR1"));
            var wall = new ElvoRix.Macro3D(Macros("Wall_")[0], true);
            // The ceiling height becomes the room's Visina, the four corners give four walls, and
            // the first wall's opening record starts 0;900;2000;500, like one typed into the
            // openings dialog.
            Assert.Equal(2600, new ElvoRix.Macro3D(room, true).Minfo.ReadFloat("Visina"));
            Assert.Equal(4, Macros("Wall_").Count);
            Assert.StartsWith("0;900;2000;500;", wall.Minfo.ReadString("Izrez0", ""));
        }

        /// <summary>The end points of the room's walls, relative to the room.</summary>
        private static List<CPoint2D> Outline()
        {
            // One PptEnd per wall, in Wall_ macro order, so two outlines compare corner by corner.
            return Macros("Wall_").Select(w => new ElvoRix.Macro3D(w, true).Minfo.ReadPoint2D("PptEnd")).ToList();
        }

        [Fact]
        public void Edit_KeepsTheOutlineOfAScannedRoom()
        {
            // An L-shaped floor of six corners, whose outline is not a rectangle of one length and
            // width.
            Fjxml("0,0 5200,0 5200,2400 2600,2400 2600,4000 0,4000", 2450);
            var outline = Outline();
            Host.Picks("entity " + Body("Wall_"));
            // Answered once with the shown values, so the edit changes no size.
            Run(Telvoro.Telvoro.EditRoom, "FormTelvoro");
            Assert.Equal(6, outline.Count);
            Assert.Equal(outline, Outline());
        }

        [Fact]
        public void Endpol_WithOneCornerFewer_LeavesNoOldWall_AndEditKeepsTheOutline()
        {
            var poly = EditPolyline();
            // Drops index 2, the corner (4000, 3000), leaving (0,0), (4000,0), (0,3000), (0,0).
            // The rebuilt room therefore has three walls ending at (4000,0), (0,3000) and (0,0),
            // and no fourth wall remains.
            poly.ppt = poly.ppt.Where((p, i) => i != 2).ToArray();
            poly.ExChangeEntity();
            Host.Picks("entity " + Body("Wall_"));
            Run(Telvoro.Telvoro.EndEditPolyline);
            var triangle = new[] { new CPoint2D(4000, 0), new CPoint2D(0, 3000), new CPoint2D(0, 0) };
            Assert.Equal(triangle, Outline());
            Host.Picks("entity " + Body("Wall_"));
            Run(Telvoro.Telvoro.EditRoom, "FormTelvoro");
            Assert.Equal(triangle, Outline());
        }

        [Fact]
        public void Esw_OnAnOuterWall_IsRefused_AndAPickThatIsNoWallIsAskedAgain()
        {
            NewRoom();
            int count = Host.Entities.Count;
            Host.Picks("entity " + Body("Wall_"));
            // An outer wall is not a partition: ESW refuses it with a message and asks for nothing
            // more.
            Assert.Equal(new[] { "MessageBox: Klikniti morate predelno steno." }, Run(Telvoro.Telvoro.EditSubWall));
            // The floor body is not a wall, so EIZR shows its message and asks again; the cancel
            // ends that second pick.
            Host.Picks("entity " + Body("Bottom_"), "cancel");
            Assert.Equal(new[] { "MessageBox: Klikniti morate steno." }, Run(Telvoro.Telvoro.EditIzrez));
            // Neither refusal adds or removes an entity.
            Assert.Equal(count, Host.Entities.Count);
        }

        [Fact]
        public void Fjxml_CancelledFileDialog_AndEndpolWithoutEpol_ChangeNothing()
        {
            NewRoom();
            int count = Host.Entities.Count;
            // No form name is given, so the Open dialog is cancelled and no file is read.
            Assert.Equal(new[] { "DialogForm: Open" }, Run(() => new Telvoro.Flexijet().ReadRoomData()));
            Host.Picks("entity " + Body("Wall_"));
            // ENDPOL without an EPOL before it shows nothing.
            Assert.Empty(Run(Telvoro.Telvoro.EndEditPolyline));
            Assert.Equal(count, Host.Entities.Count);
        }
    
        [Fact]
        public void Rez_CancelledAtTheSecondWall_AndAssignWithoutMaterial_LeaveTheRoomAsItWas()
        {
            NewRoom();
            // A snapshot of ids and attribute ids, so any entity added, removed or given another
            // attribute id shows up as a difference.
            var before = Host.Entities.Select(e => e.id + ":" + e.attr.iID).ToList();
            Host.Picks("entity " + Body("Wall_"), "cancel");
            // Both point dialogs shown are answered, yet the cancel at the second pick leaves the
            // room without a Rez0.
            Assert.Equal(2, Run(Telvoro.Telvoro.MansardaRez, "FormMansardaRezPoint", 2).Count);
            Assert.Equal("", new ElvoRix.Macro3D(Macros("Room1")[0], true).Minfo.ReadString("Rez0", ""));
            // An empty material shows the dialog again and selects nothing.
            Assert.Equal(2, Run(Telvoro.Telvoro.AssignElem, "FormAssignMat").Count);
            // Host.Log records the picks that were asked for; the absence of a selection pick
            // shows that ASSIGN never got as far as selecting.
            Assert.DoesNotContain(Host.Log, l => l.StartsWith("pick select"));
            Assert.Equal(before, Host.Entities.Select(e => e.id + ":" + e.attr.iID));
        }

        [Fact]
        public void Fjxml_GivesARoomNoWallOfARoomWhoseKeyStartsWithItsOwn()
        {
            // R10's layer names begin with R1, so matching on that prefix alone would hand R10's
            // passage to R1's walls.
            Fjxml("0,0 4000,0 4000,3000 0,3000", 2600, @"
<Floor><LayerName Value=""R10.floor""/><Vertices><Vertex Value=""(6000,0,0)""/><Vertex Value=""(9000,0,0)""/><Vertex Value=""(9000,3000,0)""/></Vertices></Floor>
<Ceiling><LayerName Value=""R10.ceiling""/><Vertices><Vertex Value=""(6000,0,2600)""/></Vertices></Ceiling>
<Wall><LayerName Value=""R10.wall1""/></Wall>
<Passage><LayerName Value=""R10.wall1""/><Width Value=""900""/><Height Value=""2000""/><InsertionPointProjectedOnPlane Value=""(500,0,0)""/></Passage>");
            // The passage is R10's alone: R1's second wall gets none.
            Assert.Single(Macros("Wall_"), w => new ElvoRix.Macro3D(w, true).Minfo.ReadString("Izrez0", "") != "");
        }

        [Fact]
        public void Eizr_DeletingTheFirstOfTwoOpenings_KeysTheOtherAsTheFirst()
        {
            NewRoom();
            NoIzrezTemplate();
            // Two 900 x 2000 openings at offsets 500 and 2500, each made by a separate run of the
            // command.
            foreach (string odmik in new[] { "500", "2500" })
            {
                Host.Picks("entity " + Body("Wall_"), "cancel");
                Run(Telvoro.Telvoro.Izrez, "FormIzrez", "900", "2000", odmik);
            }
            Host.Picks("entity " + Body("Wall_"), "cancel", "cancel");
            // The Delete button is found by its text from LangSupp.MTpro, or by the given default;
            // pressing it removes the first opening.
            Assert.Equal(new[] { "FormIzrez: Izrez" }, Command.Run(Telvoro.Telvoro.EditIzrez, f =>
            {
                if (f.Name != "FormIzrez") return false;
                Answer.Press(f, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Delete", "Briši"));
                return true;
            }));
            var wall = new ElvoRix.Macro3D(Macros("Wall_")[0], true);
            // The remaining opening moves up to Izrez0, and Izrez1 is left empty.
            Assert.StartsWith("0;900;2000;2500;", wall.Minfo.ReadString("Izrez0", ""));
            Assert.Equal("", wall.Minfo.ReadString("Izrez1", ""));
        }
    }
}
