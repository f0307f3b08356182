using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The commands that build positions: AP (an outline), AS (a board in it), K (its dimensions).</summary>
    [Collection("MTpro")]
    public class ConstructionTests
    {
        public ConstructionTests(MTproStart start)
        {
        }

        /// <summary>
        /// AP on an empty drawing: the position dialog answered with a name and "Outline only".
        /// Returns the dialogs that opened.
        /// </summary>
        public static string[] AddOutlinePosition(string name)
        {
            Host.Reset();
            // The new position is placed at the origin (the host asks for its point).
            return AddOutline(name, "point 0 0 0");
        }

        /// <summary>AP on the drawing as it is: the position named so, placed at the picked point.</summary>
        public static string[] AddOutline(string name, string point)
        {
            Host.Picks(point);
            return Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormPosition)) return false;
                Answer.Boxes(form)[0].Text = name;
                Answer.Controls(form).OfType<CheckBox>().First(c => c.Text == "Outline only").Checked = true;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Construction.AddPosition).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void AP_AddsAnOutlinePosition()
        {
            Assert.Equal(new[] { "FormPosition" }, AddOutlinePosition("P1"));

            // One position macro: its basic info first, its tree embedded, its outline as lines.
            CMegaMacro mac = Host.Entities.OfType<CMegaMacro>().Single();
            Assert.Equal("P1", mac.name);
            Assert.Equal("<Basic>", mac.info[0]);
            Assert.Contains("  <PosName>P1</PosName>", mac.info);
            Assert.True(Host.Entities[0].type == MegaType.MT_MACRO && Host.Entities[1].type == MegaType.MT_FEMBED);
            Assert.Equal(12, Host.Entities.Count(e => e.type == MegaType.MT_LINE));
            Assert.True(Host.Entities.Last().type == MegaType.MT_ENDMAC);
        }

        /// <summary>
        /// AS on a position (P1, picked by its first outline line, unless given): a board of
        /// 600 x 500 x 18 named "Board" in coordinate system 1, placed at the point (0 0 0 unless
        /// given). Returns the dialogs that opened.
        /// </summary>
        public static string[] AddBoard(string position = "P1", string point = "point 0 0 0")
        {
            return AddPart(position, point, "Board", null, 600, 500, 18, 1);
        }

        /// <summary>AS with the name, the type (null: as the dialog has it), the sizes and the coordinate system given.</summary>
        public static string[] AddPart(string position, string point, string name, MelbeMex.ElementTypes? type, double l, double w, double t, int ks)
        {
            var lines = Host.Entities.SkipWhile(e => !(e is CMegaMacro) || ((CMegaMacro)e).name != position);
            Host.Picks("entity " + lines.First(e => e.type == MegaType.MT_LINE).id, point);
            return Answer.Dialogs(form =>
            {
                if (form is MTpro.FormAddElement)
                {
                    var combos = Answer.Controls(form).OfType<ComboBox>().ToList();
                    combos[0].SelectedItem = ElvoRix.MTpro.FormAddElementElements.Cuboid;
                    if (type != null) combos[1].SelectedItem = type.Value;
                    var boxes = Answer.Boxes(form);
                    boxes[0].Text = name;
                    boxes[3].Text = l.ToString();
                    boxes[4].Text = w.ToString();
                    boxes[5].Text = t.ToString();
                    Answer.Controls(form).OfType<CheckBox>().First(c => c.Text == "Automatic thickness").Checked = false;
                }
                else if (form is ElvoRix.MTpro.FormKs)
                    Answer.Controls(form).OfType<NumericUpDown>().Single().Value = ks;
                else return false;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Construction.AddElement).Select(s => s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void AS_AddsABoardToThePickedPosition()
        {
            AddOutlinePosition("P1");
            string[] shown = AddBoard();
            Assert.Equal(new[] { "FormAddElement", "FormKs" }, shown);

            // The board is in P1's tree with its sizes, and drawn as one body in P1's macro.
            var board = Tree().GetElements().Single();
            Assert.Equal("Board", board.Name);
            Assert.Equal(new[] { 600d, 500d, 18d }, new[] { board.L.Value, board.W.Value, board.T.Value });
            CBox3D box = ((CMegaObj3D)Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D)).GetBodyBox();
            Assert.Equal(600d * 500d * 18d, (box.UpperRight.x - box.LowerLeft.x) * (box.UpperRight.y - box.LowerLeft.y) * (box.UpperRight.z - box.LowerLeft.z), 3);
        }

        [Fact]
        public void K_AddsTheDimensionsOfThePickedPosition()
        {
            AddOutlinePosition("P1");
            AddBoard();
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_LINE).id, "cancel");
            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormDimensions)) return false;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Construction.AddDimensions).Select(s => s.Split(':')[0]);

            Assert.Equal(new[] { "FormDimensions" }, shown);
            // A dimensions node in the tree; width, depth and height dimensioned in the macro.
            Assert.Single(Tree().Nodes.OfType<ElvoRix.MTpro.DimensionsNode>());
            Assert.Equal(3, Host.Entities.Count(e => e.type == MegaType.MT_P_DIM));
        }

        /// <summary>The tree of position P1, as stored in the drawing.</summary>
        public static ElvoRix.MTpro.NodeObject Tree()
        {
            return new ElvoRix.MTpro.MTproMacro(Host.Entities.OfType<CMegaMacro>().Single(m => m.name == "P1")).NodeData;
        }

        [Fact]
        public void AParametersFormula_ComparesTextAfterAnOperatorThatHoldsItsLetters()
        {
            var pos = new ElvoRix.MTpro.PositionNode("P1", 800, 560, 720);
            var hinges = new ElvoRix.MTpro.ParFloat("Hinges") { Formula = "IF([.N]>1 AND [.Side]=D;2;1)" };
            pos.Parameters.Add(hinges);
            // A formula it cannot work out is told in a message box.
            Assert.Empty(Answer.Dialogs(form => false, () => hinges.EvaluatePrepared(pos, new System.Collections.Generic.List<string> { "2", "D" })));
            Assert.Equal(2d, hinges.Value);
        }
    }
}
