/*
 * Tests the edge and grain tools against the one-board cabinet built by ElementToolsTests.Cabinet,
 * which resets the drawing and database, so every test starts from the same state. Each test
 * queues the host's answers with Host.Picks before it runs a tool through Command.Run. Command.Run
 * returns the forms the tool showed, so an empty list means the tool finished without a dialog.
 * Results are read back from the drawing's entities and from an EInfo built on the board's
 * attr.iID. Edge markers are found by their appl.L1 tag, and their side is read from appl.L2.
 */
using System.Linq;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace Tools.Tests
{
    /// <summary>The tools that mark and edit edges and grain on a cabinet's boards: SEDG, SEDGE, HEDG, EEDG, DIR_SHOW, DIR_CHG, DIR_OPGL.</summary>
    [Collection("MTpro")]
    public class EdgeToolsTests
    {
        /// <summary>
        /// Takes the MTpro collection fixture so xUnit supplies it to this class; nothing else is
        /// set up here, since each test resets the drawing itself.
        /// </summary>
        public EdgeToolsTests(MTproStart start)
        {
        }

        /// <summary>The edge markers in the drawing (hatches or polylines, as the settings draw them): their sides.</summary>
        private static uint[] Markers()
        {
            // The appl.L1 filter keeps grain lines and bodies out. The result follows the order of
            // Host.Entities, so the array asserts also check that the sides come out in that
            // order.
            return Host.Entities.Where(e => (e is CMegaCrossHatch || e is CMegaPolyLine) && e.appl.L1 == 10000000).Select(e => e.appl.L2).ToArray();
        }

        [Fact]
        public void SEDG_MarksTheBandedSide_SEDGE_TheEmptySides_HEDG_DeletesTheMarkers()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();

            Host.Picks("select " + board.id);
            // The cabinet's board has a band only on its front edge (TABS), so this run is
            // expected to leave the single marker for side 0.
            Assert.Empty(Command.Run(() => ElvoRix.Tools.ShowEdges(false)));
            Assert.Equal(new uint[] { 0 }, Markers());

            Host.Picks("select " + board.id);
            // Four sides are expected after both runs: the side-0 marker from the first run, which
            // nothing removes in between, plus the sides that have no band.
            Assert.Empty(Command.Run(() => ElvoRix.Tools.ShowEdges(true)));
            Assert.Equal(new uint[] { 0, 1, 2, 3 }, Markers());

            // Needs no pick and is expected to remove every marker, whichever run drew it.
            Assert.Empty(Command.Run(ElvoRix.Tools.DeleteEdges));
            Assert.Empty(Markers());
        }

        [Fact]
        public void EEDG_PutsTheBandChosenInTheLookupOnThePickedSide()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            // Adds a band of thickness 1 at level 1 so the lookup lists it; MAT_COL2 gives the
            // colour the marker must take. The upsert keeps repeated runs from adding a second
            // row.
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_COL2, MAT_ID, MAT_FACT, MAT_REST, MAT_LEVEL1) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 0, 1) MATCHING (MAT_KEY)", "TABS2", "Edge 2", 1, 0x0000FF, 9104);
            Host.Picks("select " + board.id);
            Command.Run(() => ElvoRix.Tools.ShowEdges(true));
            // Single fails if more than one side-1 marker exists, which guards the side the tool
            // will edit.
            CMegaEntity marker = Host.Entities.Single(e => e.appl.L1 == 10000000 && e.appl.L2 == 1);
            Host.Picks("select " + marker.id);

            // The lookup opens on TABS2, so it returns that band without any form being answered.
            Assert.Empty(ElementToolsTests.RunWithLookupOn("TABS2", ElvoRix.Tools.EditEdge));

            // The back side gets the band; the marker takes its colour.
            var info = new EInfo(board.attr.iID);
            // The front keeps the element's TABS and side 1 is stored in the back slot; EBthk
            // comes from the row's MAT_THICK of 1.
            Assert.Equal(new[] { "TABS", "TABS2" }, new[] { info.EFmat, info.EBmat });
            Assert.Equal(1, info.EBthk);
            // The entity is read again by id so the colour the tool stored is what gets checked.
            Assert.Equal(0x0000FF, CMegaEntity.GetEntity(marker.id).attr.rgb.ToArgb());
        }

        [Fact]
        public void DIR_SHOW_DrawsTheGrainLineOfABoardThatMustNotTurn()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();

            // The TSIDE row sets EL_DIRLINE to 1, which is the case this test covers; the tool
            // needs no pick.
            Assert.Empty(Command.Run(ElvoRix.Tools.ShowDirLines));

            // A red line along the board's length, tagged with its info id.
            CMegaLine line = Host.Entities.OfType<CMegaLine>().Single();
            // The tag is the info id plus 1000000, for example info id 5 gives an L2 of 1000005.
            Assert.Equal(1000000u + board.attr.iID, line.appl.L2);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), line.attr.rgb.ToArgb());
        }

        [Fact]
        public void DIR_CHG_TurnsTheGrainOfThePickedLine_WithTheEdges()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            Command.Run(ElvoRix.Tools.ShowDirLines);
            uint old = Host.Entities.OfType<CMegaLine>().Single().id;
            // Picks the grain line, then cancels to end the tool's pick loop.
            Host.Picks("entity " + old, "cancel");

            Assert.Empty(Command.Run(ElvoRix.Tools.ChangeDirection));

            // A lime line across the board replaces the red one; the front edge is now stored as the right one.
            CMegaLine line = Host.Entities.OfType<CMegaLine>().Single();
            // A new id shows that the old line was removed and a new one drawn.
            Assert.NotEqual(old, line.id);
            Assert.Equal(System.Drawing.Color.Lime.ToArgb(), line.attr.rgb.ToArgb());
            var info = new EInfo(board.attr.iID);
            Assert.Equal(1, info.Texture);
            // After the turn the front slot is empty and TABS sits in the right slot.
            Assert.Equal(new[] { "", "TABS" }, new[] { info.EFmat, info.ERmat });
        }

        [Fact]
        public void DIR_OPGL_TurnsTheGrainOfThePickedBody_AndItsViewMaterial()
        {
            CMegaEntity board = ElementToolsTests.Cabinet();
            // Links TMAT to the view material Oak, whose turned form the library written next
            // lists second.
            Host.Sql("UPDATE MATERIALS SET MAT_MC_MAT = @p0 WHERE MAT_KEY = @p1", "Oak", "TMAT");
            System.IO.Directory.CreateDirectory("View");
            System.IO.File.WriteAllLines(System.IO.Path.Combine("View", "Standard.msl"), new[] { "Oak", "Oak#Z90" });
            Host.Picks("entity " + board.id, "cancel");

            Assert.Empty(Command.Run(ElvoRix.Tools.ChangeDirectionOPGL));

            var info = new EInfo(board.attr.iID);
            Assert.Equal(1, info.Texture);
            Assert.Equal("TABS", info.ERmat);
            // The library's turned material (the second) is the body's.
            Assert.Equal(2u, typeof(CMegaObj3D).GetField("m_uBodyMaterial", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(CMegaEntity.GetEntity(board.id)));
        }

        [Fact]
        public void SEDG_OnABodyOfNoElement_MarksNothing_DIR_CHG_OnAPlainLine_ChangesNothing()
        {
            // A body with no stored info and a plain line show how the tools treat entities
            // outside any element.
            Host.Reset();
            var body = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44());
            body.CreateEntity();
            var line = new CMegaLine(0, 0, 100, 0);
            line.appl.id = 1;
            line.CreateEntity();
            // Picks for both tools are queued at once: the select is used by SEDG, and the entity
            // and cancel by DIR_CHG.
            Host.Picks("select " + body.id, "entity " + line.id, "cancel");

            Assert.Empty(Command.Run(() => ElvoRix.Tools.ShowEdges(false)));
            Assert.Empty(Markers());

            Assert.Empty(Command.Run(ElvoRix.Tools.ChangeDirection));
            // Both entities are still there with their ids unchanged, so neither was replaced.
            Assert.Equal(new[] { body.id, line.id }, Host.Entities.Where(e => e is CMegaObj3D || e is CMegaLine).Select(e => e.id));
        }
    }
}
