using System.Linq;
using AlsaZo;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The commands on middle sides: SP (places one), ES (spaces them equally), DD (divides the carcass at them).</summary>
    [Collection("MTpro")]
    public class MiddleSideTests
    {
        public MiddleSideTests(MTproStart start)
        {
        }

        /// <summary>
        /// Position P1 (800 wide) with upright boards 720 x 500 x 18 (coordinate system 3): the
        /// sides at x 0 and 782 and a middle side at each of the given x. Returns the ids of the
        /// middle sides' bodies.
        /// </summary>
        private static uint[] Carcass(params double[] middles)
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddPart("P1", "point 0 0 0", "Left", ElementTypes.SideLeft, 720, 500, 18, 3);
            ConstructionTests.AddPart("P1", "point 782 0 0", "Right", ElementTypes.SideRight, 720, 500, 18, 3);
            for (int i = 0; i < middles.Length; i++)
                ConstructionTests.AddPart("P1", "point " + middles[i] + " 0 0", "Mid" + i, ElementTypes.MiddleSide, 720, 500, 18, 3);
            return middles.Select((x, i) => Body("Mid" + i)).ToArray();
        }

        /// <summary>The id of the body of P1's element with this name.</summary>
        private static uint Body(string name)
        {
            var mac = new MTproMacro(Host.Entities.OfType<CMegaMacro>().Single(m => m.name == "P1"));
            var element = mac.NodeData.GetElements().Single(e => e.Name == name);
            return Host.Entities.First(e => e.type == MegaType.MT_OBJ3D && mac.GetNode(e) == element).id;
        }

        private static ElementNode Element(string name)
        {
            return ConstructionTests.Tree().GetElements().Single(e => e.Name == name);
        }

        /// <summary>An upright board 720 x 500 x 18 (coordinate system 3) of this type at x.</summary>
        private static CuboidNode Upright(string name, ElementTypes type, double x)
        {
            var board = new CuboidNode(name) { Type = type };
            board.Ks.Value = 3;
            board.L.Value = 720;
            board.W.Value = 500;
            board.T.Value = 18;
            board.X.Value = x;
            return board;
        }

        /// <summary>
        /// Position P1 (800 wide) built by the construction code as a carcass template has it: the
        /// sides, and between them an interior whose place and width follow the sides, holding a
        /// middle side at x 100. Returns the id of the middle side's body.
        /// </summary>
        private static uint Interior()
        {
            Host.Reset("point 0 0 0");
            var pos = new PositionNode("P1", 800, 560, 720);
            var left = pos.Nodes.Add(Upright("Left", ElementTypes.SideLeft, 0), false);
            var right = pos.Nodes.Add(Upright("Right", ElementTypes.SideRight, 782), false);
            var interior = (ComplexNode)pos.Nodes.Add(new ComplexNode("Interior"), false);
            interior.X.Formula = MTpro.Construction.P(interior, left, "X") + "+" + MTpro.Construction.P(interior, left, "T");
            interior.W.Formula = MTpro.Construction.P(interior, right, "X") + "-[X]";
            interior.H.Value = 720;
            interior.D.Value = 500;
            interior.Nodes.Add(Upright("Mid0", ElementTypes.MiddleSide, 100), false);
            MTproMacro.Create(pos);
            return Body("Mid0");
        }

        [Fact]
        public void SP_CentresThePickedMiddleSideInItsInterior()
        {
            Host.Picks("entity " + Interior(), "cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormPregrada)) return false;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.EditMiddleSidePosition);

            Assert.Equal(new[] { "FormPregrada" }, shown.Select(s => s.Split(':')[0]));
            // Centred between the sides' inner faces: 18 + 764 / 2 - 18 / 2.
            Assert.Equal("[.X]+[.W]/2-[T]/2", Element("Mid0").X.Formula);
            Assert.Equal(391d, Element("Mid0").X.Value, 3);
        }

        [Fact]
        public void SP_WithTheDialogCancelled_LeavesTheMiddleSide()
        {
            Host.Picks("entity " + Interior(), "cancel");

            Assert.Equal(new[] { "FormPregrada" }, Answer.Dialogs(f => false, MTpro.Edit.EditMiddleSidePosition).Select(s => s.Split(':')[0]));
            Assert.Equal(100d, Element("Mid0").X.Value);
            Assert.True(string.IsNullOrEmpty(Element("Mid0").X.Formula));
        }

        [Fact]
        public void ES_SpacesTheSelectedMiddleSidesEqually()
        {
            uint[] mid = Carcass(100, 600);
            Host.Picks("select " + mid[1] + " " + mid[0]);

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Edit.EqualSidesDistance));
            // Between the sides' inner faces (18 .. 782) three openings of (764 - 2 * 18) / 3.
            double opening = (764d - 36d) / 3d;
            Assert.Equal(18d + opening, Element("Mid0").X.Value, 3);
            Assert.Equal(36d + 2 * opening, Element("Mid1").X.Value, 3);
            Assert.StartsWith("[", Element("Mid1").X.Formula);
        }

        [Fact]
        public void DD_DividesTheTopAtTheSelectedMiddleSide()
        {
            Carcass(391);
            ConstructionTests.AddPart("P1", "point 18 0 702", "Top", ElementTypes.Top, 764, 500, 18, 1);
            Host.Picks("select " + Body("Mid0"));

            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormDivideCorpus)) return false;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.DivideCorpusOnMiddleSide);

            Assert.Equal(new[] { "FormDivideCorpus" }, shown.Select(s => s.Split(':')[0]));
            // The top ends at the middle side; a second top starts behind it.
            var tops = ConstructionTests.Tree().GetElements(ElementTypes.Top);
            Assert.Equal(2, tops.Count);
            Assert.Equal(391d - 18d, tops[0].L.Value, 3);
            Assert.Equal(391d + 18d, tops[1].X.Value, 3);
        }
    }
}
