using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>Cutting boards: by a plane through picked points (AC, FC), by a cutting template (II, EDITCUTT);
    /// copying a drawer behind another front (DC).</summary>
    [Collection("MTpro")]
    public class CuttingTests
    {
        public CuttingTests(MTproStart start)
        {
        }

        /// <summary>The board (600 x 500 x 18 at the origin of P1) and the id of its body.</summary>
        private static uint Board()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            return Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id;
        }

        /// <summary>The board cut (AC) by the plane x = 300 (upright, along y), the side first shown kept.</summary>
        private static List<string> CutBoard300()
        {
            Host.Picks("select " + Board(), "point 300 -100 0", "point 300 0 10", "point 300 0 0", "cancel", "cancel");
            return Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormCutElement)) return false;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.CutElements);
        }

        [Fact]
        public void AC_CutsTheSelectedBoardByThePlaneThroughThePickedPoints()
        {
            var shown = CutBoard300();

            Assert.Equal(new[] { "FormCutElement" }, shown.Select(s => s.Split(':')[0]));
            var cut = ConstructionTests.Tree().GetElements().Single().Nodes.OfType<CutNode>().Single();
            Assert.Equal(300d, cut.OffX.Value, 3);
            // The board redrawn cut: its half beyond x = 300 (the red preview, layer 0xffff, is the host's to undo).
            CBox3D box = Host.PlacedBox(Host.Entities.OfType<CMegaObj3D>().Single(e => e.attr.lay != 0xffff));
            Assert.Equal(new[] { 300d, 600d }, new[] { box.LowerLeft.x, box.UpperRight.x });
        }

        [Fact]
        public void FC_MovesThePickedCutOfTheBoard()
        {
            CutBoard300();
            uint id = Host.Entities.OfType<CMegaObj3D>().Single(e => e.attr.lay != 0xffff).id;
            // The board picked; the cancelled point pick takes the highlighted (only) cut; then the next pick ends.
            Host.Picks("entity " + id, "cancel", "cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormEditCut)) return false;
                Answer.Boxes(form)[0].Text = "50";
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Edit.EditCut);

            Assert.Single(shown);
            var cut = ConstructionTests.Tree().GetElements().Single().Nodes.OfType<CutNode>().Single();
            Assert.Equal(350d, cut.OffX.Value, 3);
            CBox3D box = Host.PlacedBox(Host.Entities.OfType<CMegaObj3D>().Single(e => e.attr.lay != 0xffff));
            Assert.Equal(350d, box.LowerLeft.x, 3);
        }

        /// <summary>
        /// Position P1 built by the construction code with a board holding a cutting as a cutting
        /// template has it: a subtract node with the template Notch, whose parameter NW (40) is
        /// the width of its box. Returns the id of the board's body.
        /// </summary>
        private static uint CutBoard()
        {
            Host.Reset("point 0 0 0");
            var pos = new PositionNode("P1", 800, 560, 720);
            var board = new CuboidNode("Board");
            board.L.Value = 600;
            board.W.Value = 500;
            board.T.Value = 18;
            var notch = new ComplexNode("Notch");
            notch.Parameters.Add(new ParFloat("NW") { Value = 40d });
            var box = new CuboidNode("Box");
            box.L.Value = 50;
            box.W.Formula = "[.NW]";
            box.T.Value = 10;
            notch.Nodes.Add(box, false);
            board.Nodes.Add(new OperationNode(Operations.Subtract), false).Nodes.Add(notch, false);
            pos.Nodes.Add(board, false);
            MTproMacro.Create(pos);
            return Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id;
        }

        [Fact]
        public void ASumOfThreeBoxes_IsUnitedWithTheBoard()
        {
            Host.Reset("point 0 0 0");
            var pos = new PositionNode("P1", 800, 560, 720);
            var board = new CuboidNode("Board");
            board.L.Value = 600;
            board.W.Value = 500;
            board.T.Value = 18;
            var sum = board.Nodes.Add(new OperationNode(Operations.Sum), false);
            for (int i = 0; i < 3; i++)
            {
                // Three blocks standing on the board, 10 high, the last one 30.
                var block = new CuboidNode("Block" + i);
                block.L.Value = 50; block.W.Value = 50; block.T.Value = i == 2 ? 30 : 10;
                block.X.Value = 100 * i; block.Z.Value = 18;
                sum.Nodes.Add(block, false);
            }
            pos.Nodes.Add(board, false);
            MTproMacro.Create(pos);

            CBox3D box = Host.Entities.OfType<CMegaObj3D>().Single().GetBodyBox();
            Assert.Equal(48d, box.UpperRight.z - box.LowerLeft.z, 6);
        }

        [Fact]
        public void EDITCUTT_SetsTheParameterOfTheCuttingInThePickedBoard()
        {
            uint id = CutBoard();
            Host.Picks("entity " + id, "cancel", "cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormMain)) return false;
                var grid = Answer.Controls(form).OfType<DataGridView>().First();
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "NW");
                row.Cells["Value"].Value = 60d;
                grid.EndEdit();
                Answer.Controls(form).OfType<Button>().First(b => b.Name == "btnOk").PerformClick();
                return true;
            }, MTpro.Edit.EditCutting);

            Assert.Equal(new[] { "FormMain" }, shown.Select(s => s.Split(':')[0]));
            var box = ConstructionTests.Tree().Filter<CuboidNode>(n => n.Name == "Box").Single();
            Assert.Equal(60d, box.W.Value);
        }

        /// <summary>
        /// The template library: folder Cuttings with the template Notch (a box 50 x 40 x 10),
        /// saved by the construction code, and the library's default picture.
        /// </summary>
        private static void Library()
        {
            string folder = Path.Combine(Global.Params.MtsxPath, "Cuttings");
            Directory.CreateDirectory(folder);
            // GDI+ reads the path as written (with its backslashes), the file checks read it mapped.
            using (var picture = new Bitmap(48, 48))
            {
                picture.Save(Path.Combine(Global.Params.MtsxPath, "Default.bmp"));
                using (var file = File.Create(Path.Combine(Global.Params.MtsxPath, "Default.bmp")))
                    picture.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            var notch = new ComplexNode("Notch");
            var box = new CuboidNode("Box");
            box.L.Value = 50;
            box.W.Value = 40;
            box.T.Value = 10;
            notch.Nodes.Add(box, false);
            TreeIO.WriteToMtsxFile(Path.Combine(folder, "Notch.mtsx"), notch, "Notch");
        }

        /// <summary>Picks the template of this name in the template browser.</summary>
        private static void Choose(Form browser, string name)
        {
            ToolStripItem item = Answer.Controls(browser).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == name);
            typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        [Fact]
        public void II_CutsTheChosenTemplateOutOfTheSelectedBoard()
        {
            Library();
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            // The nine face markers are the next entities made: the middle one is picked.
            uint next = (uint)Host.Field("sm_nextId");
            Host.Picks("select " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id, "select " + (next + 4), "cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (form is MTpro.FormMain) Choose(form, "Notch");
                else if (form is MTpro.FormCutting) Answer.Press(form, "OK");
                else return false;
                return true;
            }, MTpro.Construction.AddCutting);

            Assert.Equal(new[] { "FormMain", "FormCutting" }, shown.Select(s => s.Split(':')[0]));
            var board = ConstructionTests.Tree().GetElements().Single(e => e.Name == "Board");
            var subtract = board.Nodes.OfType<OperationNode>().Single();
            Assert.Equal(Operations.Subtract, subtract.Operation);
            Assert.Equal("Notch", subtract.Nodes.Single().Name);
        }

        /// <summary>A board of this type, sizes and coordinate system at x, z.</summary>
        private static CuboidNode Part(string name, ElementTypes type, int ks, double l, double w, double t, double x, double z)
        {
            var board = new CuboidNode(name) { Type = type };
            board.Ks.Value = ks;
            board.L.Value = l;
            board.W.Value = w;
            board.T.Value = t;
            board.X.Value = x;
            board.Z.Value = z;
            return board;
        }

        [Fact]
        public void DC_CopiesThePickedDrawerBehindThePickedFront()
        {
            Host.Reset("point 0 0 0");
            // A carcass: sides, bottom and top, two drawer fronts in a row of fronts and a drawer
            // (a bottom) behind the lower one.
            var pos = new PositionNode("P1", 800, 560, 720);
            pos.Nodes.Add(Part("Left", ElementTypes.SideLeft, 3, 720, 560, 18, 0, 0), false);
            pos.Nodes.Add(Part("Right", ElementTypes.SideRight, 3, 720, 560, 18, 782, 0), false);
            pos.Nodes.Add(Part("Floor", ElementTypes.Bottom, 1, 764, 560, 18, 18, 0), false);
            pos.Nodes.Add(Part("Top", ElementTypes.Top, 1, 764, 560, 18, 18, 702), false);
            var fronts = (MultiplyComplexNode)pos.Nodes.Add(new MultiplyComplexNode("Fronts"), false);
            fronts.Nodes.Add(Part("Lower", ElementTypes.DrawerFront, 4, 300, 796, 18, 2, 20), false);
            fronts.Nodes.Add(Part("Upper", ElementTypes.DrawerFront, 4, 300, 796, 18, 2, 380), false);
            var drawer = new DrawerComplexNode("Drawer");
            drawer.D.Value = 480;
            drawer.Nodes.Add(Part("Bottom", ElementTypes.DrawerBottom, 1, 700, 480, 16, 0, 0), false);
            pos.AddCommonNode(CommonNodeNames.Drawers).Nodes.Add(drawer, false);
            MTproMacro.Create(pos);
            var mac = new MTproMacro(Host.Entities.OfType<CMegaMacro>().Single());
            System.Func<string, uint> body = name => Host.Entities.First(e => e.type == MegaType.MT_OBJ3D && mac.GetNode(e) != null && mac.GetNode(e).Name == name).id;
            Host.Picks("entity " + body("Bottom"), "entity " + body("Upper"), "cancel");

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Edit.CopyDrawer));
            // The copy sits on the upper front's limit: its Z follows that front.
            var copies = ConstructionTests.Tree().Filter<DrawerComplexNode>(n => true, NodeObject.FilterOption.FullDepth);
            Assert.Equal(2, copies.Count);
            var copy = copies.Last();
            Assert.Equal("[..Fronts.Upper.Z]", copy.Z.Formula);
            Assert.Equal(380d, copy.Z.Value);
        }
    }
}
