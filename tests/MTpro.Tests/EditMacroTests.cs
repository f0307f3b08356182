using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>The commands that edit a drawn position: EDITM (the whole tree of a position), EDITVAR (the free variables over the selected elements), AOP (origin points).</summary>
    [Collection("MTpro")]
    public class EditMacroTests
    {
        public EditMacroTests(MTproStart start)
        {
        }

        static EditMacroTests()
        {
            TypeDescriptor.AddProvider(new ParameterDescription(), typeof(Parameter));
        }

        /// <summary>
        /// Mono binds a grid to the properties of the list's first item, .NET to those of the list's
        /// item type; FormMain's parameter lists mix ParFloat and ParString (each hides Value), so
        /// the tests give every parameter Parameter's properties, as .NET binds them.
        /// </summary>
        private class ParameterDescription : TypeDescriptionProvider
        {
            public ParameterDescription() : base(TypeDescriptor.GetProvider(typeof(Parameter)))
            {
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(System.Type objectType, object instance)
            {
                return base.GetTypeDescriptor(typeof(Parameter), null);
            }
        }

        /// <summary>The tree of position P1 as stored in the drawing.</summary>
        private static NodeObject Tree()
        {
            return new MTproMacro(Host.Entities.OfType<CMegaMacro>().Single(m => m.name == "P1")).NodeData;
        }

        /// <summary>
        /// Position P1 (800 x 560 x 720) built by the construction code with a corpus holding a
        /// left side; returns the id of the side's body.
        /// </summary>
        private static uint Corpus(params Parameter[] variables)
        {
            Host.Reset("point 0 0 0");
            var pos = new PositionNode("P1", 800, 560, 720);
            var corpus = (ComplexNode)pos.Nodes.Add(new ComplexNode("Corpus") { Type = ComplexTypes.Corpus }, false);
            corpus.W.Value = 800;
            corpus.D.Value = 560;
            corpus.H.Value = 720;
            corpus.Parameters.AddRange(variables);
            var side = new CuboidNode("Left") { Type = MelbeMex.ElementTypes.SideLeft };
            side.Ks.Value = 3;
            side.L.Formula = variables.Length > 0 ? "[.LEN]" : null;
            side.L.Value = 720;
            side.W.Value = 500;
            side.T.Value = 18;
            corpus.Nodes.Add(side, false);
            MTproMacro.Create(pos);
            return Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id;
        }

        [Fact]
        public void AOP_MovesTheCorpusBackByABW_AndAddsFourOriginPoints()
        {
            uint side = Corpus();
            Host.Picks("entity " + side);

            // The origin points' macro is the program's own (Mac\baugruppen_3d_mt\3d_macro\bezugspunkt\punkt.mac).
            Assert.Empty(Command.Run(Construction.AddOriginPoints));

            var corpus = (ComplexNode)Tree().Nodes.Single(n => n.Name == "Corpus");
            Assert.Equal("[.Y]-[ABW]", corpus.Y.Formula);
            Assert.Equal(49d, System.Convert.ToDouble(corpus.Parameters["ABW"].Value));
            var points = Tree().Nodes.Single(n => n.Name == "BezugsPunkte").Nodes.Cast<MacroNode>();
            Assert.Equal(new[] { "UntenLinks", "UntenRechts", "ObenRechts", "ObenLinks" }, points.Select(n => n.Name));
            // Drawn at the position's front corners, bottom and top.
            Assert.Equal(new[] { "0 0 0", "800 0 0", "800 0 720", "0 0 720" }, Host.Entities.OfType<CMegaPoint>().Select(p => p.ecs * p.pnt.ToPoint3D()).Select(q => q.x + " " + q.y + " " + q.z).Distinct());
        }

        [Fact]
        public void EDITVAR_SetsTheCorpusVariableOfTheSelectedSide_AndRedrawsIt()
        {
            // The side is as long as the corpus' variable LEN says.
            Host.Picks("select " + Corpus(new ParFloat("LEN", false, false, null, "700")), "cancel");

            var shown = Command.Run(Edit.EditVarMulti, form =>
            {
                // The grid lists the corpus' free variable.
                var grid = (DataGridView)typeof(FormMain).GetField("dataGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "LEN").Cells["Value"].Value = 650d;
                ((Button)typeof(FormMain).GetField("btnOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                return true;
            });

            Assert.Equal(new[] { "FormMain" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(650d, Tree().GetElements().Single().L.Value);
        }

        [Fact]
        public void EDITM_SetsTheSideLengthInTheTree_AndRedrawsThePosition()
        {
            Host.Picks("entity " + Corpus());

            // The form comes back after each drawing; its second showing is cancelled.
            int shownCount = 0;
            var shown = Command.Run(Edit.EditMacro, form =>
            {
                if (shownCount++ > 0) return false;
                var tree = (TreeView)typeof(FormMain).GetField("treeView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.Contains("Left"));
                var grid = (DataGridView)typeof(FormMain).GetField("dataGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "L").Cells["Value"].Value = 650d;
                ((ToolStripButton)typeof(FormMain).GetField("btnDraw", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                return true;
            });

            Assert.Equal(new[] { "FormMain", "FormMain" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(650d, Tree().GetElements().Single().L.Value);
        }
    }
}
