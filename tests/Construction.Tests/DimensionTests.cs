/*
 * Drives the dimension commands against a scripted host. Host.Picks queues the answers the
 * command's picks will receive, and Answer.Dialogs runs the command while a handler answers the
 * dialogs it recognizes. Each dialog shown is reported as a string whose part before ':' is the
 * dialog's type name. Each test first builds position P1 with one board, then checks the dimension
 * nodes in the element tree and the dimension entities in the drawing. The constructor takes the
 * MTpro fixture only so the tests share its start-up.
 */
using System.Linq;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The dimension commands KE (one dimension of a picked board) and KEM (moves a dimension line).</summary>
    [Collection("MTpro")]
    public class DimensionTests
    {
        public DimensionTests(MTproStart start)
        {
        }

        /// <summary>Runs KE: the dimension dialog's button type is pressed once, then the dialog is cancelled.</summary>
        private static string[] AddDimension(string type)
        {
            // times lets the handler answer only the first dimension dialog; returning false for
            // the second leaves it to be cancelled, which ends the command.
            int times = 0;
            return Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormDimension) || times++ > 0) return false;
                Answer.Press(form, type);
                return true;
            }, MTpro.Construction.AddDimension).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void KE_DimensionsTheLengthOfThePickedBoard()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            // The board's body is the only MT_OBJ3D entity, so Single finds it.
            uint board = Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id;
            Host.Picks("entity " + board, "cancel");

            // The dialog is shown twice: once answered with L, then again after the dimension,
            // where it is cancelled.
            Assert.Equal(new[] { "FormDimension", "FormDimension" }, AddDimension("L"));
            var dim = ConstructionTests.Tree().GetElements().Single().Nodes.OfType<ElvoRix.MTpro.DimensionNode>().Single();
            Assert.Equal(100d, dim.OfD.Value);
            Assert.Single(Host.Entities, e => e.type == MegaType.MT_P_DIM);
        }

        [Fact]
        public void KEM_MovesThePickedDimensionLineToThePickedPoint()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            Host.Picks("entity " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id, "cancel");
            AddDimension("L");
            var before = Host.Entities.Single(e => e.type == MegaType.MT_P_DIM);
            // The dimension entity is picked, then the point 0 -300 0 as its new place; the cancel
            // ends the picks.
            Host.Picks("entity " + before.id, "point 0 -300 0", "cancel");

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Construction.MoveDimension));
            var dim = ConstructionTests.Tree().GetElements().Single().Nodes.OfType<ElvoRix.MTpro.DimensionNode>().Single();
            // Moving the line is expected to change the stored distance and to replace the
            // dimension entity with one of a new id.
            Assert.NotEqual(100d, dim.OfD.Value);
            Assert.NotEqual(before.id, Host.Entities.Single(e => e.type == MegaType.MT_P_DIM).id);
        }

        [Fact]
        public void KE_DimensionsTheNeighbouringPanelsOfThePickedPosition()
        {
            // A left side standing at x 0..18 (Ks 3) and a bottom lying against it (x 18..582).
            Host.Reset();
            // The position is built from nodes, 600 wide, 560 deep and 720 high, instead of
            // through the outline commands.
            var pos = new ElvoRix.MTpro.PositionNode("P1", 600, 560, 720);
            var side = new ElvoRix.MTpro.CuboidNode("Side") { Type = MelbeMex.ElementTypes.SideLeft };
            side.L.Value = 720; side.W.Value = 560; side.T.Value = 18; side.Ks.Value = 3;
            var bottom = new ElvoRix.MTpro.CuboidNode("Bottom") { Type = MelbeMex.ElementTypes.Bottom };
            bottom.L.Value = 564; bottom.W.Value = 560; bottom.T.Value = 18; bottom.Ks.Value = 1; bottom.X.Value = 18;
            pos.Nodes.Add(side, false);
            pos.Nodes.Add(bottom, false);
            // Creating the macro must return one and open no dialog.
            Assert.Empty(Dialogs.Closing(() => Assert.NotNull(ElvoRix.MTpro.MTproMacro.Create(pos, new ElvoRix.MTpro.MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D()))));
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id);

            Assert.Equal(new[] { "FormDimension", "FormDimension" }, AddDimension("VH_ELEMENTS"));
            // The side found as the bottom's left neighbour (by the centres of their points): a Z dimension between them, on the bottom.
            Assert.Single(ConstructionTests.Tree().GetElements().Single(e => e.Name == "Bottom").Nodes.OfType<ElvoRix.MTpro.DimensionNode>());
        }

        [Fact]
        public void KE_WithThePickOnNoBoard_AddsNoDimensionAndAsksAgain()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            // An outline line is no cuboid: the type's round ends and the dialog opens again.
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id);

            Assert.Equal(new[] { "FormDimension", "FormDimension" }, AddDimension("L"));
            // Neither a dimension node nor a dimension entity may be added.
            Assert.Empty(ConstructionTests.Tree().GetElements().Single().Nodes.OfType<ElvoRix.MTpro.DimensionNode>());
            Assert.DoesNotContain(Host.Entities, e => e.type == MegaType.MT_P_DIM);
        }

        [Fact]
        public void KEM_WithThePointPickCancelled_KeepsTheDimension()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            Host.Picks("entity " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id, "cancel");
            AddDimension("L");
            uint before = Host.Entities.Single(e => e.type == MegaType.MT_P_DIM).id;
            // The dimension is chosen but the point pick is cancelled, so its value and entity id
            // must stay as they were.
            Host.Picks("entity " + before, "cancel");

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Construction.MoveDimension));
            Assert.Equal(100d, ConstructionTests.Tree().GetElements().Single().Nodes.OfType<ElvoRix.MTpro.DimensionNode>().Single().OfD.Value);
            Assert.Equal(before, Host.Entities.Single(e => e.type == MegaType.MT_P_DIM).id);
        }
    }
}
