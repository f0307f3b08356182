using System.Linq;
using AlsaZo;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The commands on fronts and drawers: HP (a handle profile cut into fronts), DR/DI (a drawer one runner length shorter/longer), CDD (drawers of another runner material).</summary>
    [Collection("MTpro")]
    public class FrontTests
    {
        public FrontTests(MTproStart start)
        {
        }

        /// <summary>A material of this kind, with the id given.</summary>
        private static void Material(string key, DrillTypes drill, int id)
        {
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_ID, MAT_DRILL, MAT_FACT, MAT_REST) VALUES (@p0, @p0, @p1, @p2, 1, 0) MATCHING (MAT_KEY)", key, id, (int)drill);
            Global.MatObjectCache.Remove(key);
        }

        /// <summary>A macro file in the program's macro folder holding a square polyline 20 wide.</summary>
        private static void ProfileMacro(string file)
        {
            var outline = new CMegaPolyLine { ppt = new[] { new CPolyPt(0, 0, 0), new CPolyPt(0, 20, 0), new CPolyPt(0, 20, 20), new CPolyPt(0, 0, 20), new CPolyPt(0, 0, 0) } };
            outline.CreateEntity();
            Megacad.Call.SaveToMac(new CMegaMacro(System.IO.Path.Combine(Global.Params.MacPath, file)), new CPoint3D(), new[] { outline.id }, SaveToFlags.CreatePath);
            outline.Delete();
        }

        [Fact]
        public void HP_CutsAHandleProfileIntoTheSelectedFront()
        {
            Material("THP", DrillTypes.HandleProfile, 9301);
            Host.Sql("UPDATE MATERIALS SET MAT_MAC = @p0 WHERE MAT_KEY = @p1", "THP.mac", "THP");
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_MAT1_KEY) VALUES (@p0, @p1, @p2) MATCHING (EL_KEY)", "THPE", "Handle profile", "THP");
            ConstructionTests.AddOutlinePosition("P1");
            ProfileMacro("THP.mac");
            ConstructionTests.AddPart("P1", "point 0 0 0", "Door", ElementTypes.DoorLeft, 720, 400, 18, 4);
            // The profile macro is placed at a picked point each time it is read.
            Host.Picks("select " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id, "point 0 0 0", "point 0 0 0", "point 0 0 0");
            int times = 0;

            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormHandleProfile) || times++ > 0) return false;
                var settings = ((MTpro.FormHandleProfile)form).Settings;
                settings.Position = MTpro.HandleProfilePosition.Top;
                settings.MaterialTop = "THP";
                settings.Element = "THPE";
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Construction.CreateHandleProfile);

            Assert.Equal(new[] { "FormHandleProfile", "FormHandleProfile" }, shown.Select(s => s.Split(':')[0]));
            // The door holds a subtract node with the handle profile of that material on its top edge.
            var door = ConstructionTests.Tree().GetElements().Single(e => e.Name == "Door");
            var profile = door.Nodes.OfType<OperationNode>().Single().Filter<ProfilNode>(n => true).Single();
            Assert.Equal(ElementTypes.HandleProfile, profile.Type);
            Assert.Equal("THP", profile.Mat.Value);
            Assert.Equal("[....Z]+[....L]-[W]", profile.Z.Formula);
        }

        [Fact]
        public void HP_WithTheSelectionCancelled_CutsNothing()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddPart("P1", "point 0 0 0", "Door", ElementTypes.DoorLeft, 720, 400, 18, 4);
            Host.Picks("cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (!(form is MTpro.FormHandleProfile)) return false;
                Answer.Press(form, "OK");
                return true;
            }, MTpro.Construction.CreateHandleProfile);

            // The command ends at the empty selection, without asking for the next fronts.
            Assert.Equal(new[] { "FormHandleProfile" }, shown.Select(s => s.Split(':')[0]));
            Assert.Empty(ConstructionTests.Tree().GetElements().Single().Nodes);
        }

        /// <summary>
        /// A drawer material with these runner lengths and the drawer template it is built from
        /// (none: no template).
        /// </summary>
        private static void DrawerMaterial(string key, int id, string template, params int[] lengths)
        {
            Material(key, DrillTypes.Drawer, id);
            foreach (int length in lengths)
                Host.Sql("UPDATE OR INSERT INTO MATHOLES (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE) VALUES (@p0, @p1, 1) MATCHING (MH_MAT_KEY, MH_HOLE_ID)", key, length);
            // Its settings row: the runners sit with no offset.
            Host.Sql("UPDATE OR INSERT INTO MATHOLES (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE, MH_STR3, MH_STR5) VALUES (@p0, 4, 4, @p1, @p2) MATCHING (MH_MAT_KEY, MH_HOLE_ID)", key, "0,0,0", template);
        }

        /// <summary>A drawer named so, of runner material matV and depth formula depth, with a bottom as deep as the drawer.</summary>
        private static DrawerComplexNode NewDrawer(string name, string matV, string depth)
        {
            var drawer = new DrawerComplexNode(name);
            drawer.MatV.Value = matV;
            drawer.D.Formula = depth;
            var bottom = new CuboidNode("Bottom") { Type = ElementTypes.DrawerBottom };
            bottom.L.Value = 700;
            bottom.W.Formula = "[.D]";
            bottom.T.Value = 16;
            drawer.Nodes.Add(bottom, false);
            return drawer;
        }

        /// <summary>
        /// Position P1 built by the construction code with a drawer whose depth is the runner
        /// length (VAL) of material TDRW (lengths 400, 450, 500) given by this formula, and a
        /// bottom as deep as the drawer. Returns the id of the bottom's body.
        /// </summary>
        private static uint Drawer(string depth, NodeObject beside = null)
        {
            DrawerMaterial("TDRW", 9302, "", 400, 450, 500);
            Host.Reset("point 0 0 0");
            var pos = new PositionNode("P1", 800, 560, 720);
            pos.Nodes.Add(NewDrawer("Drawer", "TDRW", depth), false);
            if (beside != null) pos.Nodes.Add(beside, false);
            MTproMacro.Create(pos);
            return Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id;
        }

        private static NodeObject DrawerNode()
        {
            return ConstructionTests.Tree().Nodes.Single(n => n.Name == "Drawer");
        }

        [Fact]
        public void DR_TakesTheNextShorterRunnerForThePickedDrawer()
        {
            uint bottom = Drawer("VAL(480)");
            Assert.Equal(450d, ((ComplexNode)DrawerNode()).D.Value);
            Host.Picks("entity " + bottom, "cancel");

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Edit.DrawerDecrease));
            Assert.Equal("VAL(480;-1)", ((ComplexNode)DrawerNode()).D.Formula);
            Assert.Equal(400d, ((ComplexNode)DrawerNode()).D.Value);
            Assert.Equal(400d, DrawerNode().GetElements().Single().W.Value);
        }

        [Fact]
        public void DI_TakesTheNextLongerRunnerForThePickedDrawer()
        {
            uint bottom = Drawer("VAL(480;-1)");
            Host.Picks("entity " + bottom, "cancel");

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Edit.DrawerIncrease));
            Assert.Equal("VAL(480)", ((ComplexNode)DrawerNode()).D.Formula);
            Assert.Equal(450d, ((ComplexNode)DrawerNode()).D.Value);
        }

        [Fact]
        public void CDD_RebuildsTheDrawersOfThePickedCabinetWithTheChosenRunners()
        {
            // TDRW2 (lengths 300, 350) builds its drawers from the template Drawer2.
            DrawerMaterial("TDRW2", 9303, "Drawer2", 300, 350);
            System.IO.Directory.CreateDirectory(Global.Params.MtsxPath);
            TreeIO.WriteToMtsxFile(System.IO.Path.Combine(Global.Params.MtsxPath, "Drawer2.mtsx"), NewDrawer("Drawer2", "", "500"), "Drawer");
            uint bottom = Drawer("VAL(480)");
            Host.Picks("entity " + bottom, "cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (form is VelraLin.CustomMessageBox)
                    Answer.Controls(form).OfType<System.Windows.Forms.Button>().First(b => b.Name == "btn2").PerformClick();
                else if (form is MTpro.FormReplaceMatHoles)
                {
                    Answer.Controls(form).OfType<System.Windows.Forms.DataGridView>().Single().Rows[0].Cells[1].Value = "TDRW2";
                    Answer.Press(form, "OK");
                }
                else return false;
                return true;
            }, MTpro.Edit.ReplaceDrawers);

            Assert.Equal(new[] { "CustomMessageBox", "FormReplaceMatHoles" }, shown.Select(s => s.Split(':')[0]));
            // The template's drawer in the old one's place: its depth formula kept, its runner the new material's.
            var drawer = (DrawerComplexNode)ConstructionTests.Tree().Nodes.Single();
            Assert.Equal("Drawer2", drawer.Name);
            Assert.Equal("TDRW2", drawer.MatV.Value);
            Assert.Equal("VAL(480)", drawer.D.Formula);
            Assert.Equal(350d, drawer.D.Value);
        }

        [Fact]
        public void DR_OnAPartThatIsNoDrawerPart_ChangesNothing()
        {
            var shelf = new CuboidNode("Shelf") { Type = ElementTypes.Shelf };
            shelf.L.Value = 700;
            shelf.W.Value = 500;
            shelf.T.Value = 18;
            Drawer("VAL(480)", shelf);
            var mac = new MTproMacro(Host.Entities.OfType<CMegaMacro>().Single());
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D && mac.GetNode(e) != null && mac.GetNode(e).Name == "Shelf").id, "cancel");

            Assert.Empty(Answer.Dialogs(f => false, MTpro.Edit.DrawerDecrease));
            Assert.Equal("VAL(480)", ((ComplexNode)DrawerNode()).D.Formula);
        }

        [Fact]
        public void CDD_WithTheRunnersLeftAsTheyAre_RebuildsNothing()
        {
            uint bottom = Drawer("VAL(480)");
            Host.Picks("entity " + bottom, "cancel");

            var shown = Answer.Dialogs(form =>
            {
                if (form is VelraLin.CustomMessageBox)
                    Answer.Controls(form).OfType<System.Windows.Forms.Button>().First(b => b.Name == "btn2").PerformClick();
                else if (form is MTpro.FormReplaceMatHoles)
                    Answer.Press(form, "OK");
                else return false;
                return true;
            }, MTpro.Edit.ReplaceDrawers);

            Assert.Equal(new[] { "CustomMessageBox", "FormReplaceMatHoles" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal("Drawer", ConstructionTests.Tree().Nodes.Single().Name);
            Assert.Equal(bottom, Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id);
        }
    }
}
