using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The machining, holes and parametrise commands as MegaMain calls them, in the CAD host
    /// stand-in's drawing: on a cabinet built by the construction code, what each command changes;
    /// on an empty drawing, each asks for its pick or opens its dialog, and a cancelled pick or a
    /// closed dialog ends the command cleanly (no message, nothing drawn).
    /// </summary>
    [Collection("MTpro")]
    public class MachiningCommandTests
    {
        /// <summary>What MegaMain calls for each command (MTpro/src/MegaInvoke.cs).</summary>
        private static readonly Dictionary<string, Action> commands = new Dictionary<string, Action>
        {
            ["AD"] = AddNutFalz.Add, ["CSI"] = SifonCutting.Create, ["CCH"] = HandleChannel.Execute,
            ["JCO"] = JunctionsFunc.Create, ["CC"] = CollisionControl.Process, ["EXPL"] = Explode.Execute,
            ["ANALYZE"] = AnyalyzePrt.Execute, ["RM"] = Redraw.RedrawMacro, ["RMALL"] = Redraw.RedrawAllMacros,
            ["STR"] = SpecialForms.SnapMacroToCeiling,
            ["INSMAC"] = InsertMTproMacroFunc.InsertMTproMacro, ["INSMACMAN"] = InsertMTproMacroFunc.InsertMTproMacroManual,
            ["INSMACCHG"] = InsertMTproMacroFunc.InsertMTproMacroChange, ["MB"] = BlockFunc.CreateBlock,
            ["FS"] = ApplyFormFunc.Apply, ["UNDO"] = UndoNode.Undo,
            ["CDHSH"] = MTconnHingeUtils.ConnectOrDisconnectHingesShelvesHoles,
            ["PNTELP"] = () => new PointToElemPar(false).FindElemPar(), ["OBJBUFF"] = ObjectBuffer.Execute,
            ["PEKS"] = () => Parametrise.EditKs(true),
            ["PEL"] = () => { ElementNode node = null; Parametrise.EditLen(true, ref node, false, true, null); },
            ["PEW"] = () => { ElementNode node = null; Parametrise.EditWid(true, ref node, false, true, null, false); },
            ["PET"] = () => Parametrise.EditThk(true), ["PE"] = () => Parametrise.ParametriseElementNode(true),
            ["PEX"] = () => Parametrise.EditT("X"), ["PEY"] = () => Parametrise.EditT("Y"), ["PEZ"] = () => Parametrise.EditT("Z"),
            ["CH"] = Holes.Create, ["CHA"] = Holes.CreateAll, ["SH"] = Holes.Show, ["SHA"] = Holes.ShowAll,
            ["HH"] = Holes.Hide, ["HHA"] = Holes.HideAll, ["MCH"] = Holes.MC_hole, ["COP"] = Holes.CreateOvalPocket,
            ["MDH"] = Holes.MoveDeleteHoles, ["HW"] = HolesWizardFunc.HolesWizard,
        };

        public MachiningCommandTests(MTproStart start)
        {
        }

        /// <summary>
        /// A cabinet position (600 x 560 x 720, at the origin) with its left side (Ks 4, 720 x 560 x 18), built by
        /// the project's construction code: macro header, the side's solid (id 2), end, tree file;
        /// with outline, its 12 outline lines too; with second, a second side behind the first.
        /// </summary>
        public static MTproMacro Cabinet(string name = "P1", bool outline = false, string sideName = "Side", bool second = false)
        {
            var pos = new PositionNode(name, 600, 560, 720);
            var side = new CuboidNode(sideName);
            side.Ks.Value = 4;
            side.L.Value = 720;
            side.W.Value = 560;
            side.T.Value = 18;
            pos.Nodes.Add(side, false);
            if (second)
            {
                // A second side against the first one's back face.
                var back = (CuboidNode)side.Clone();
                back.Name = "Side2";
                back.Y.Value = 18;
                pos.Nodes.Add(back, false);
            }
            return MTproMacro.Create(pos, new MTproBasicInfo(name) { Width = 600, Depth = 560, Height = 720, DrawGabarit = outline }, new CPoint3D());
        }

        /// <summary>An answer to the first dialog only; a dialog shown again is cancelled.</summary>
        private static Func<Form, bool> Once(Action<Form> answer)
        {
            bool done = false;
            return form =>
            {
                if (done) form.DialogResult = DialogResult.Cancel; else answer(form);
                done = true;
                return true;
            };
        }

        /// <summary>Runs the command on an empty drawing whose picks all answer cancel; returns what opened.</summary>
        private static List<string> Run(string command)
        {
            Host.Reset("cancel", "cancel", "cancel");
            var shown = Dialogs.Closing(commands[command]);
            Assert.Empty(Host.Entities);
            return shown;
        }

        /// <summary>
        /// Builds the cabinet (Cabinet: its side is entity 2), then runs the command with
        /// these picks; returns what opened.
        /// </summary>
        private static List<string> RunOnCabinet(string command, params string[] picks)
        {
            Host.Reset();
            Assert.Empty(Dialogs.Closing(() => Assert.NotNull(Cabinet())));
            Host.Picks(picks);
            return Dialogs.Closing(commands[command]);
        }

        /// <summary>The cabinet as the drawing holds it now.</summary>
        private static MTproBasicInfo Stored()
        {
            return StoredMacro().BasicInfo;
        }

        private static MTproMacro StoredMacro()
        {
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            return list.Single();
        }

        [Theory]
        [InlineData("SH", "entity 2")]
        [InlineData("SHA")]
        public void ShowHoles_MarksTheCabinetToDrawItsHoles(string command, params string[] picks)
        {
            Assert.Empty(RunOnCabinet(command, picks));
            Assert.True(Stored().DrawHoles);
        }

        [Theory]
        [InlineData("HH", "entity 2")]
        [InlineData("HHA")]
        public void HideHoles_TakesTheMarkBack(string command, params string[] picks)
        {
            RunOnCabinet("SHA");
            Host.Picks(picks);
            Assert.Empty(Dialogs.Closing(commands[command]));
            Assert.False(Stored().DrawHoles);
        }

        [Theory]
        [InlineData("CH", "entity 2")]
        [InlineData("CHA")]
        public void CreateHoles_MarksTheCabinetsHolesCreated(string command, params string[] picks)
        {
            Assert.Empty(RunOnCabinet(command, picks));
            Assert.True(Stored().HolesCreated);
            Assert.Contains("MegaCMD RegenAll", Host.Log);
        }

        /// <summary>A redraw draws the cabinet's side and tree file anew, in the same place of the macro.</summary>
        [Theory]
        [InlineData("RM", "entity 2")]
        [InlineData("RMALL")]
        public void Redraw_DrawsTheCabinetAnew(string command, params string[] picks)
        {
            Assert.Empty(RunOnCabinet(command, picks));
            var ents = Host.Entities;
            Assert.Equal(new[] { MegaType.MT_MACRO, MegaType.MT_FEMBED, MegaType.MT_OBJ3D, MegaType.MT_ENDMAC }.Select(t => (int)t), ents.Select(e => (int)e.type));
            Assert.DoesNotContain(ents, e => e.id == 2);
            Assert.Equal("P1", Stored().PosName);
        }

        /// <summary>A picked cabinet or element leads to the command's dialog; closing it changes nothing.</summary>
        [Theory]
        [InlineData("INSMACCHG", "entity 2", "FormInsertMacro")]
        [InlineData("MDH", "select 2", "FormMoveDeleteHoles")]
        [InlineData("HW", "entity 2", "FormHolesWizard")]
        public void Pick_OpensTheCommandsDialog(string command, string pick, string form)
        {
            Assert.Equal(new[] { form }, RunOnCabinet(command, pick).Select(s => s.Split(':')[0]));
            Assert.Equal(new uint[] { 1, 4, 2, 3 }, Host.Entities.Select(e => e.id));
        }

        /// <summary>
        /// HW's hinges on a click that is no element (the cabinet itself, twice): the pair is passed
        /// over and the next clicks are asked for.
        /// </summary>
        [Fact]
        public void HW_HingeOnTheCabinetItself_AddsNothing()
        {
            Host.Reset();
            Assert.Empty(Dialogs.Closing(() => Assert.NotNull(Cabinet())));
            Host.Picks("entity 2", "entity 1", "entity 1", "cancel");

            var shown = Command.Run(commands["HW"], Once(f =>
            {
                ((FormHolesWizard)f).Type = MelbeMex.DrillTypes.Hinge;
                Answer.Press(f, "OK");
            }));

            Assert.Equal(new[] { "FormHolesWizard", "FormHolesWizard" }, shown.Select(s => s.Split(':')[0]));
            Assert.Contains("pick entity: cancel", Host.Log);
            Assert.Empty(StoredSide().Nodes);
        }

        /// <summary>The side's tree, as the drawing holds it now.</summary>
        private static ElementNode StoredSide()
        {
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            return list.Single().NodeData.GetElements().Single();
        }

        [Fact]
        public void AddNutFalz_CutsAGrooveAlongThePickedEdge()
        {
            Host.Reset();
            Assert.Empty(Dialogs.Closing(() => Cabinet()));
            // The side, then the first of the edge lines drawn for the pick (5 on).
            Host.Picks("entity 2", "entity 5");
            var shown = Answer.Dialogs(Once(f => Answer.Press(f, "OK")), commands["AD"]);

            Assert.Equal(new[] { "FormNutFalz: Utor" }, shown);
            var cut = Assert.IsType<OperationNode>(StoredSide().Nodes.Single());
            Assert.Equal(Operations.Subtract, cut.Operation);
            Assert.Equal("Utor", cut.Nodes.Single().Name);
            Assert.DoesNotContain(Host.Entities, e => e.id == 2);
        }

        [Fact]
        public void EditKs_GivesTheSelectedElementTheNewKs()
        {
            Host.Reset();
            Assert.Empty(Dialogs.Closing(() => Cabinet()));
            Host.Picks("select 2");
            var shown = Answer.Dialogs(Once(form =>
            {
                Answer.Controls(form).OfType<NumericUpDown>().Single().Value = 1;
                Answer.Press(form, "OK");
            }), commands["PEKS"]);

            Assert.Equal(new[] { "FormKs: Ks" }, shown);
            Assert.Equal("1", StoredSide().Ks.Formula);
            // The side was drawn anew.
            Assert.DoesNotContain(Host.Entities, e => e.id == 2);
        }

        [Fact]
        public void PointToElemPar_ShowsThePointInTheDrawingAndInTheCabinet()
        {
            var shown = RunOnCabinet("PNTELP", "entity 2", "point 10 -5 100");
            Assert.Equal(new[] { "MessageBox: Absolutna kliknjena točka: 10, -5, 100", "MessageBox: Relativna točka v makru: 10, -5, 100" }, shown.Take(2));
        }

        [Fact]
        public void CollisionControl_FindsNoCollisionInACabinetWithoutHoles()
        {
            // The host's pick of a macro is its header (entity 1).
            Assert.Empty(RunOnCabinet("CC", "entity 1"));
            Assert.Equal(new uint[] { 1, 4, 2, 3 }, Host.Entities.Select(e => e.id));
        }

        [Fact]
        public void Analyze_CountsTheDrawing_AndDeletesTheChosenType()
        {
            Host.Reset();
            Assert.Empty(Dialogs.Closing(() => Cabinet()));
            string count = null;
            var shown = Answer.Dialogs(Once(form =>
            {
                var rows = Answer.Controls(form).ToList();
                var macros = rows.OfType<RadioButton>().Single(r => r.Text == "Macros");
                count = rows[rows.IndexOf(macros) + 1].Text;
                macros.Checked = true;
                Answer.Press(form, "Delete");
            }), commands["ANALYZE"]);

            Assert.Equal("1", count);
            Assert.Equal(new[] { "FormAnalyzePrt: Analiza risbe", "MessageBox: Brisanje končano!", "FormAnalyzePrt: Analiza risbe" }, shown);
            Assert.Empty(Host.Entities);
        }

        /// <summary>The cabinet saved as the macro file P1.mac in a folder of its own, then deleted; returns the file.</summary>
        public static string CabinetFile()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "machining-tests", "P1.mac");
            Assert.Empty(Dialogs.Closing(() =>
            {
                var mac = Cabinet();
                mac.name = file;
                Assert.True(mac.SaveToFile(new CPoint3D(), SaveToFlags.CreatePath));
                Assert.True(mac.Delete());
            }));
            return file;
        }

        [Fact]
        public void InsertMacroManual_BuildsTheCabinetOfThePickedMacroFile()
        {
            Host.Reset();
            string file = CabinetFile();
            Assert.Empty(Host.Entities);

            // The file, then where the host places it.
            Host.Picks("file " + file, "point 0 0 0");
            Assert.Empty(Dialogs.Closing(commands["INSMACMAN"]));

            Assert.Equal("Side", StoredSide().Name);
            Assert.Equal("P1", Stored().PosName);
        }

        [Fact]
        public void INSMAC_InsertsTheChosenMacroOfTheFolder()
        {
            Host.Reset();
            string file = CabinetFile();
            // The dialog lists the folder of its settings.
            VelraLin.XmlSettings.WriteToXmlFile(System.IO.Path.Combine(MelbeMex.Global.Params.IniPath, "SettingsInsertMacro.xml"), new SettingsInsertMacro { FolderPath = System.IO.Path.GetDirectoryName(file) });
            // Where the host places it.
            Host.Picks("point 0 0 0");
            int shown = 0;
            var dialogs = Command.Run(commands["INSMAC"], form =>
            {
                // The first dialog inserts the listed macro, the position dialog keeps its name; shown again, it is closed.
                if (shown++ == 0) Answer.Press(form, "Insert");
                else if (form is FormPosition) Answer.Press(form, "OK");
                else form.DialogResult = DialogResult.Cancel;
                return true;
            });

            Assert.Equal(new[] { "FormInsertMacro", "FormPosition", "FormInsertMacro" }, dialogs.Select(s => s.Split(':')[0]));
            Assert.Equal("Side", StoredSide().Name);
            Assert.Equal("P1", Stored().PosName);
        }

        [Fact]
        public void INSMACCHG_ReplacesThePickedCabinetByTheChosenMacro()
        {
            // Cabinet P2 with a "Door" is picked and gets the tree of P1.mac.
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet("P2", sideName: "Door"))));
            string file = CabinetFile();
            VelraLin.XmlSettings.WriteToXmlFile(System.IO.Path.Combine(MelbeMex.Global.Params.IniPath, "SettingsInsertMacro.xml"), new SettingsInsertMacro { FolderPath = System.IO.Path.GetDirectoryName(file) });
            Host.Picks("entity " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id, "cancel");
            var dialogs = Command.Run(commands["INSMACCHG"], Once(form => Answer.Press(form, "Insert")));

            Assert.Equal(new[] { "FormInsertMacro" }, dialogs.Select(s => s.Split(':')[0]));
            Assert.Equal("Side", StoredSide().Name);
            Assert.Equal("P2", Stored().PosName);
        }

        [Fact]
        public void FS_SubtractsThePickedAreaFromTheSelectedElement()
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet())));
            // A 100 x 100 square over the side's corner (as a prism), then the side; "Subtract" (the second button).
            uint side = Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id;
            Host.Picks("area 0 0 100 0 100 -100 0 -100", "select " + side);
            var shown = Command.Run(commands["FS"], Once(form => Answer.Controls(form).OfType<Button>().Single(b => b.Name == "btn2").PerformClick()));

            Assert.Equal(new[] { "CustomMessageBox" }, shown.Select(s => s.Split(':')[0]));
            var cut = Assert.IsType<OperationNode>(StoredSide().Nodes.Single());
            Assert.Equal(Operations.Subtract, cut.Operation);
            Assert.IsType<PrismNode>(cut.Nodes.Single());
            // The side was drawn anew.
            Assert.DoesNotContain(Host.Entities, e => e.id == side);
        }

        [Fact]
        public void JCO_GroovesTheSecondPickedElement()
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet(second: true))));
            var bodies = Host.Entities.Where(e => e.type == MegaType.MT_OBJ3D).Select(e => e.id).ToList();
            Host.Picks("entity " + bodies[0], "entity " + bodies[1], "cancel");
            var shown = Command.Run(commands["JCO"], Once(form =>
            {
                Answer.Controls(form).OfType<RadioButton>().Single(r => r.Text == "Utor").Checked = true;
                Answer.Press(form, "OK");
            }));
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            var els = list.Single().NodeData.GetElements();

            // The tongue on the first, the groove (3 deeper) in the second; the dialog comes back and is closed.
            Assert.Equal(new[] { "FormJunctions", "FormJunctions" }, shown.Select(s => s.Split(':')[0]));
            var tongue = Assert.IsType<OperationNode>(els.Single(e => e.Name == "Side").Nodes.Single());
            var groove = Assert.IsType<OperationNode>(els.Single(e => e.Name == "Side2").Nodes.Single());
            Assert.Equal(Operations.Sum, tongue.Operation);
            Assert.Equal(Operations.Subtract, groove.Operation);
            Assert.Equal(((CuboidNode)tongue.Nodes.Single()).T.Value + 3, ((CuboidNode)groove.Nodes.Single()).T.Value);
        }

        [Fact]
        public void JCO_DialogHoldsEveryControl()
        {
            // Its rows span both columns of the dialog's table (FormPlain.AddWide), the OK/Cancel row too.
            var outside = new List<string>();
            Assert.Equal(new[] { "FormJunctions" }, Command.Run(commands["JCO"], form =>
            {
                outside.AddRange(Answer.Controls(form).Where(c => !form.ClientRectangle.Contains(form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)))).Select(c => c.Text));
                return false;
            }).Select(s => s.Split(':')[0]));
            Assert.Empty(outside);
        }

        [Fact]
        public void MB_MakesABlockOfTheSelectedElements()
        {
            // The block's element (BLOK) in the database.
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC) VALUES (@p0, @p1) MATCHING (EL_KEY)", "BLOK", "Block");
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet(second: true))));
            // Both sides, then where the block goes.
            Host.Picks("select " + string.Join(" ", Host.Entities.Where(e => e.type == MegaType.MT_OBJ3D).Select(e => e.id)), "point 1000 0 0");
            var shown = Command.Run(commands["MB"], Once(f => Answer.Press(f, "Fixed dimension")));
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            var blok = list.Single().NodeData.GetElements().Single(e => e.Name == "Blok");
            // The block joins the cabinet with the sides' size, placed at the picked point.
            Assert.Equal(new[] { "FormBlock" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { 720d, 560d, 18d, 1000d }, new[] { blok.L.Value, blok.W.Value, blok.T.Value, blok.X.Value });
        }

        [Fact]
        public void MB_WithItsPlacingCancelled_AddsNoBlock()
        {
            // The block's element, as above: without it MB stops before the placing ("Element ne obstaja").
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC) VALUES (@p0, @p1) MATCHING (EL_KEY)", "BLOK", "Block");
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet(second: true))));
            Host.Picks("select " + string.Join(" ", Host.Entities.Where(e => e.type == MegaType.MT_OBJ3D).Select(e => e.id)), "cancel");

            Assert.Equal(new[] { "FormBlock" }, Command.Run(commands["MB"], Once(f => Answer.Press(f, "Fixed dimension"))).Select(s => s.Split(':')[0]));
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            Assert.DoesNotContain(list.Single().NodeData.GetElements(), e => e.Name == "Blok");
        }

        /// <summary>A selection without a panel (a line outside the cabinet) ends MB without a block.</summary>
        [Fact]
        public void MB_OnNoPanel_AddsNoBlock()
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet())));
            var line = new CMegaLine(0, 0, 100, 0);
            line.CreateEntity();
            Host.Picks("select " + line.id);

            Assert.Empty(Command.Run(commands["MB"]));
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            Assert.DoesNotContain(list.Single().NodeData.GetElements(), e => e.Name == "Blok");
        }

        [Fact]
        public void EXPL_MovesThePickedElementAlongX()
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet())));
            var before = Host.PlacedBox((CMegaObj3D)Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D));
            Host.Picks("entity " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id, "cancel");
            // "+X" by the dialog's 100, then the dialog comes back and is closed.
            var shown = Command.Run(commands["EXPL"], Once(f => Answer.Press(f, "+X")));

            Assert.Equal(new[] { "FormExplode", "FormExplode" }, shown.Select(s => s.Split(':')[0]));
            var after = Host.PlacedBox((CMegaObj3D)Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D));
            Assert.Equal(before.LowerLeft.x + 100, after.LowerLeft.x, 3);
            Assert.Equal("EXPLODE(100)", StoredSide().X.Formula);
        }

        [Fact]
        public void STR_RaisesThePickedCabinetToBelowTheCeiling()
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet())));
            // A ceiling body (application 2, L1 1) 2000 up, 100 thick, over the whole cabinet.
            var at = new CMat44();
            at.SetTranslation(300, -280, 2050);
            var ceiling = Obj3D.CreateCuboid(2000, 2000, 100, at);
            ceiling.appl.id = 2;
            ceiling.appl.L1 = 1;
            ceiling.CreateEntity();
            // The cabinet's side, then the end of the picks.
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id, "cancel");
            Assert.Empty(Command.Run(commands["STR"]));
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            // The cabinet's height: 50 below the ceiling's underside.
            Assert.Equal(1950, ((ComplexNode)list.Single().NodeData).H.Value, 3);
        }

        /// <summary>Runs SF on the cabinet (the recess, VarI2, picked by its side); returns what opened and the name of the recess depth.</summary>
        private static List<string> RecessCabinet(out string name)
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet())));
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id);
            string depth = null;
            // The recess, confirmed; the dialog comes back and is closed.
            var shown = Command.Run(SpecialForms.SpecialFormsFunc, Once(form =>
            {
                var variant = Answer.Controls(form).OfType<Button>().Single(b => b.Name == "btnVarI2");
                ((TabControl)variant.Parent.Parent).SelectedTab = (TabPage)variant.Parent;
                variant.PerformClick();
                depth = Answer.Controls(form).OfType<TextBox>().Single(t => t.Name == "textStr1").Text;
                // The left width's own name (its default repeats the right one's: a cyclic formula).
                Answer.Controls(form).OfType<TextBox>().Single(t => t.Name == "textStr4").Text = "ODSL";
                Answer.Controls(form).OfType<Button>().Single(b => b.Name == "btnOk").PerformClick();
            }));
            name = depth;
            return shown;
        }

        [Fact]
        public void SF_AddsTheRecessParametersToThePickedCabinet()
        {
            var shown = RecessCabinet(out string name);

            Assert.Equal(new[] { "FormSpecialForms", "FormSpecialForms" }, shown.Select(s => s.Split(':')[0]));
            // The cabinet has no typed sides: only the recess's parameters are added.
            Assert.Contains(name, StoredMacro().NodeData.Parameters.Select(p => p.Name));
        }

        [Fact]
        public void UNDO_TakesTheSpecialFormBack()
        {
            RecessCabinet(out string name);
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id);
            Assert.Empty(Command.Run(commands["UNDO"]));

            Assert.DoesNotContain(name, StoredMacro().NodeData.Parameters.Select(p => p.Name));
        }

        [Fact]
        public void CSI_CutsTheSiphonOutOfTheDrawer()
        {
            // A cabinet with a drawer of a back (500 x 150 x 16) and a bottom.
            Host.Reset();
            var pos = new PositionNode("P1", 600, 560, 720);
            var drawer = (DrawerComplexNode)pos.Nodes.Add(new DrawerComplexNode("Drawer"), false);
            var back = (CuboidNode)drawer.Nodes.Add(new CuboidNode("Back"), false);
            back.Type = MelbeMex.ElementTypes.DrawerSideBack;
            // The drawer's length as a formula (the back's pieces are worked out from it).
            back.L.Formula = "500";
            back.L.Value = 500;
            back.W.Value = 150;
            back.T.Value = 16;
            var bottom = (CuboidNode)drawer.Nodes.Add(new CuboidNode("Bottom"), false);
            bottom.Type = MelbeMex.ElementTypes.DrawerBottom;
            bottom.L.Value = 500;
            bottom.W.Value = 450;
            bottom.T.Value = 10;
            Assert.Empty(Command.Run(() => Assert.NotNull(MTproMacro.Create(pos, new MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D()))));
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id, "cancel");
            // The dialog's siphon (type Zajera, 200 wide), confirmed; it comes back and is closed.
            var shown = Command.Run(commands["CSI"], Once(f => Answer.Press(f, "OK")));

            Assert.Equal(new[] { "FormSiphonCutting", "FormSiphonCutting" }, shown.Select(s => s.Split(':')[0]));
            var els = StoredMacro().NodeData.GetElements();
            // The back split in two pieces around the cut-out in the bottom, walled by three new sides.
            Assert.Equal(new[] { "Back", "Bottom", "Back_0", "SideF", "SideL", "SideR" }, els.Select(e => e.Name));
            Assert.Equal("(500)/2-([.Drawer.SIFW]/2)+[.Drawer.SIFO]", els[0].L.Formula);
            var cut = Assert.IsType<OperationNode>(els.Single(e => e.Name == "Bottom").Nodes.Single());
            Assert.Equal(Operations.Subtract, cut.Operation);
        }

        [Fact]
        public void CSI_RefusesAPanelThatIsNoDrawerBack()
        {
            Host.Reset();
            Assert.Empty(Command.Run(() => Assert.NotNull(Cabinet())));
            Host.Picks("entity " + Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id);
            // The dialog confirmed, the side picked: refused, and the dialog comes back (closed).
            var shown = Command.Run(commands["CSI"], Once(f => Answer.Press(f, "OK")));
            Assert.Equal(new[] { "FormSiphonCutting", "MessageBox: Izberite zadnji del predala!", "FormSiphonCutting" }, shown.Select(s => s.StartsWith("Form") ? s.Split(':')[0] : s));
            Assert.Empty(StoredSide().Nodes);
        }

        /// <summary>
        /// A cabinet with two sides (Ks 3) and a door (Ks 4) over their front edges; the handle profile
        /// THC (cut 60 high, 20 deep) whose profile is the macro THC.mac, and its element THCE. Returns
        /// the id of the door's body.
        /// </summary>
        private static uint DoorCabinet()
        {
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_ID, MAT_DRILL, MAT_FACT, MAT_REST, MAT_MAC) VALUES (@p0, @p0, @p1, @p2, 1, 0, @p3) MATCHING (MAT_KEY)", "THC", 9204, (int)MelbeMex.DrillTypes.HandleProfile, "THC.mac");
            Host.Sql("UPDATE OR INSERT INTO MATHOLES (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE, MH_INT1, MH_INT2, MH_DOUBLE1, MH_DOUBLE2, MH_STR2, MH_STR3, MH_STR4) VALUES (@p0, 1, 1, 3, 1, 60, 20, @p1, @p2, @p3) MATCHING (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE)", "THC", "0#0#0#0", "0", "0#0#0");
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_MAT1_KEY) VALUES (@p0, @p1, @p2) MATCHING (EL_KEY)", "THCE", "Handle channel", "THC");
            MelbeMex.Global.MatObjectCache.Remove("THC");
            Host.Reset();
            // The profile: a 20 x 20 square, drawn as ProfilNode places profiles (left of the y axis, above the x axis).
            var outline = new CMegaPolyLine { ppt = new[] { new CPolyPt(0, 0, 0), new CPolyPt(0, -20, 0), new CPolyPt(0, -20, 20), new CPolyPt(0, 0, 20), new CPolyPt(0, 0, 0) } };
            outline.CreateEntity();
            Megacad.Call.SaveToMac(new CMegaMacro(System.IO.Path.Combine(MelbeMex.Global.Params.MacPath, "THC.mac")), new CPoint3D(), new[] { outline.id }, SaveToFlags.CreatePath);
            outline.Delete();

            var pos = new PositionNode("P1", 600, 560, 720);
            foreach (var side in new[] { new CuboidNode("Left") { Type = MelbeMex.ElementTypes.SideLeft }, new CuboidNode("Right") { Type = MelbeMex.ElementTypes.SideRight } })
            {
                side.Ks.Value = 3;
                side.X.Value = side.Name == "Left" ? 0 : 582;
                side.L.Value = 720;
                side.W.Value = 560;
                side.T.Value = 18;
                pos.Nodes.Add(side, false);
            }
            var door = new CuboidNode("Door") { Type = MelbeMex.ElementTypes.DoorLeft };
            door.Ks.Value = 4;
            door.Y.Value = -560;
            door.L.Value = 720;
            door.W.Value = 600;
            door.T.Value = 18;
            pos.Nodes.Add(door, false);
            Assert.Empty(Command.Run(() => MTproMacro.Create(pos, new MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D())));
            return Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D && e.appl.GetEid() == door.Eid).id;
        }

        [Fact]
        public void CCH_CutsTheChannelOverTheSelectedDoor_AndAddsItsProfile()
        {
            uint picked = DoorCabinet();
            // The door, then where the profile's macro is placed each time it is read; then the end.
            Host.Picks("select " + picked, "point 0 0 0", "point 0 0 0", "point 0 0 0", "point 0 0 0", "cancel");
            var shown = Command.Run(commands["CCH"], form =>
            {
                if (form is MelbeMex.FormLookup)
                    ((MelbeMex.FormLookup)form).KeyValue = "THC";
                else
                    Answer.Boxes(form)[0].Text = "THCE";
                form.DialogResult = DialogResult.OK;
                return true;
            });

            Assert.Equal(new[] { "FormLookup", "FormHandleChannel" }, shown.Select(s => s.Split(':')[0]));
            var tree = StoredMacro().NodeData;
            // The channel (60 high, 20 deep) among the fronts, with the profile of THC along the whole cabinet.
            var channel = tree.Filter<ComplexNode>(n => n.Type == ComplexTypes.HandleChannel).Single();
            Assert.Equal(new[] { 600d, 20d, 60d }, new[] { channel.W.Value, channel.D.Value, channel.H.Value });
            var profile = Assert.IsType<ProfilNode>(channel.Nodes.Single());
            Assert.Equal("THC", profile.Mat.Value);
            Assert.Equal(600d, profile.L.Value, 3);
            // The profile is drawn as a body of its own, 20 x 20 and as long as the cabinet is wide;
            // the profile's macro, read from its file, is not left in the drawing.
            CBox3D box = ((CMegaObj3D)Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D && e.appl.GetEid() == profile.Eid)).GetBodyBox();
            Assert.Equal(new[] { 600d, 20d, 20d }, new[] { box.UpperRight.x - box.LowerLeft.x, box.UpperRight.y - box.LowerLeft.y, box.UpperRight.z - box.LowerLeft.z }.Select(d => System.Math.Round(d, 3)));
            Assert.DoesNotContain(Host.Entities, e => e is CMegaMacro && ((CMegaMacro)e).name.EndsWith("THC.mac"));
            // Both sides cut at their top by the channel's cross-section.
            foreach (var name in new[] { "Left", "Right" })
            {
                var cut = Assert.IsType<OperationNode>(tree.GetElements().Single(e => e.Name == name).Nodes.Single());
                Assert.Equal(Operations.Subtract, cut.Operation);
                var izrez = cut.Filter<CuboidNode>(n => true).Single();
                Assert.Equal(new[] { 60d, 20d, 660d }, new[] { izrez.L.Value, izrez.W.Value, izrez.Z.Value });
            }
        }

        [Fact]
        public void ConnectHinges_RefusesAPanel()
        {
            Assert.Equal(new[] { "MessageBox: Izberite kotno spono ali vrstne luknje" }, RunOnCabinet("CDHSH", "entity 2"));
        }

        [Theory]
        [InlineData("AD", "pick entity: cancel")]
        [InlineData("CCH", "pick select: cancel")]
        [InlineData("CC", "pick entity: cancel")]
        [InlineData("RM", "pick entity: cancel")]
        [InlineData("INSMACMAN", "pick file: cancel")]
        [InlineData("INSMACCHG", "pick entity: cancel")]
        [InlineData("MB", "pick select: cancel")]
        [InlineData("FS", "pick area: cancel")]
        [InlineData("UNDO", "pick entity: cancel")]
        [InlineData("CDHSH", "pick entity: cancel")]
        [InlineData("PNTELP", "pick entity: cancel")]
        [InlineData("OBJBUFF", "pick entity: cancel")]
        [InlineData("PEKS", "pick select: cancel")]
        [InlineData("CH", "pick entity: cancel")]
        [InlineData("SH", "pick entity: cancel")]
        [InlineData("HH", "pick entity: cancel")]
        [InlineData("MCH", "pick select: cancel")]
        [InlineData("MDH", "pick select: cancel")]
        [InlineData("HW", "pick entity: cancel")]
        public void CancelledPick_EndsTheCommand(string command, string pick)
        {
            Assert.Empty(Run(command));
            // The pick was asked once: a cancel is not asked again.
            Assert.Equal(new[] { pick }, Host.Log.Where(l => l.StartsWith("pick ")));
        }

        [Theory]
        [InlineData("CSI", "FormSiphonCutting")]
        [InlineData("JCO", "FormJunctions")]
        [InlineData("EXPL", "FormExplode")]
        [InlineData("ANALYZE", "FormAnalyzePrt")]
        [InlineData("INSMAC", "FormInsertMacro")]
        [InlineData("COP", "FormOval3D")]
        public void ClosedDialog_EndsTheCommand(string command, string form)
        {
            Assert.Equal(new[] { form }, Run(command).Select(s => s.Split(':')[0]));
            Assert.Empty(Host.Log.Where(l => l.StartsWith("pick ")));
        }

        /// <summary>The parametrise commands first ask whether an element or a tool is meant.</summary>
        [Theory]
        [InlineData("PEL")]
        [InlineData("PEW")]
        [InlineData("PET")]
        [InlineData("PE")]
        [InlineData("PEX")]
        [InlineData("PEY")]
        [InlineData("PEZ")]
        public void ClosedQuestion_EndsTheParametrising(string command)
        {
            Assert.Equal(new[] { "CustomMessageBox" }, Run(command).Select(s => s.Split(':')[0]));
            Assert.Empty(Host.Log.Where(l => l.StartsWith("pick ")));
        }

        /// <summary>The commands on every cabinet of the drawing find none and ask nothing.</summary>
        [Theory]
        [InlineData("RMALL")]
        [InlineData("SHA")]
        [InlineData("HHA")]
        [InlineData("CHA")]
        [InlineData("STR")]
        public void EmptyDrawing_AllCabinetsCommandAsksNothing(string command)
        {
            Assert.Empty(Run(command));
            Assert.Empty(Host.Log.Where(l => l.StartsWith("pick ")));
        }

        [Fact]
        public void SF_RecessOnACabinetWithSidesButNoTopOrBottom_AddsOnlyItsParameters()
        {
            // The two sides only: the recess's walls would stand on the bottom and reach the top.
            Host.Reset();
            var pos = new PositionNode("P1", 600, 560, 720);
            foreach (var type in new[] { MelbeMex.ElementTypes.SideLeft, MelbeMex.ElementTypes.SideRight })
            {
                var side = new CuboidNode(type.ToString()) { Type = type };
                side.Ks.Value = 4;
                side.L.Value = 720;
                side.W.Value = 560;
                side.T.Value = 18;
                pos.Nodes.Add(side, false);
            }
            MTproMacro mac = null;
            Assert.Empty(Command.Run(() => mac = MTproMacro.Create(pos, new MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D())));
            var settings = new SettingsSpecialForms();
            // The left width's own name (its default repeats the right one's).
            settings.VarI2.Str4 = "ODSL";

            // As SF runs the recess on the cabinet picked.
            Assert.Empty(Command.Run(() => new SpecialForms(mac, ButtonSpecial.VarI2, settings, ButtonVar4.Var4d, ButtonVar9.Var9a, ButtonVar8.Var8a).Process()));
            var stored = StoredMacro().NodeData;
            Assert.Contains(settings.VarI2.Str1, stored.Parameters.Select(p => p.Name));
            Assert.Equal(2, stored.GetElements().Count);
        }

        /// <summary>The slanted back, butt-jointed (9a) or mitred (9b), on a cabinet with a back and its left side only: the back, fitted between two sides, is left as it is.</summary>
        [Theory]
        [InlineData(ButtonVar9.Var9a)]
        [InlineData(ButtonVar9.Var9b)]
        public void SF_SlantedBackWithOneSide_LeavesTheBack(ButtonVar9 variant)
        {
            Host.Reset();
            var pos = new PositionNode("P1", 600, 560, 720);
            var side = new CuboidNode("Left") { Type = MelbeMex.ElementTypes.SideLeft };
            var back = new CuboidNode("Back") { Type = MelbeMex.ElementTypes.Back };
            side.Ks.Value = 4; side.L.Value = 720; side.W.Value = 560; side.T.Value = 18;
            back.Ks.Value = 4; back.X.Value = 18; back.L.Value = 720; back.W.Value = 564; back.T.Value = 18;
            // In the corpus, as the construction code puts them (the cuts reach the cabinet's parameters three levels up).
            var corpus = (ComplexNode)pos.Nodes.Add(new ComplexNode("Corpus") { Type = ComplexTypes.Corpus }, false);
            corpus.Nodes.Add(side, false);
            corpus.Nodes.Add(back, false);
            MTproMacro mac = null;
            Assert.Empty(Command.Run(() => mac = MTproMacro.Create(pos, new MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D())));

            Assert.Empty(Command.Run(() => new SpecialForms(mac, ButtonSpecial.Var9, new SettingsSpecialForms(), ButtonVar4.Var4d, variant, ButtonVar8.Var8a).Process()));
            var stored = StoredMacro().NodeData.GetElements().Single(e => e.Name == "Back");
            Assert.Empty(stored.Nodes);
            Assert.Equal(564d, stored.W.Value);
        }

        /// <summary>The bevels by two legs (rb3) or by the depth left (rb4): each leg has its own parameter beside the offset.</summary>
        [Theory]
        [InlineData(ButtonVar4.Var4a, false)]
        [InlineData(ButtonVar4.Var4b, false)]
        [InlineData(ButtonVar4.Var4c, false)]
        [InlineData(ButtonVar4.Var4a, true)]
        [InlineData(ButtonVar4.Var4b, true)]
        [InlineData(ButtonVar4.Var4c, true)]
        public void SF_BevelByLegs_KeepsTheOffsetAndTheLeg(ButtonVar4 variant, bool byDepth)
        {
            Host.Reset();
            MTproMacro mac = null;
            Assert.Empty(Command.Run(() => mac = Cabinet()));
            var settings = new SettingsSpecialForms();
            MTVarOptions bevel = variant == ButtonVar4.Var4a ? settings.Var4a : variant == ButtonVar4.Var4b ? (MTVarOptions)settings.Var4b : settings.Var4c;
            bevel.rb1 = false; bevel.rb3 = !byDepth; bevel.rb4 = byDepth;
            bevel.Str1 = "KOT"; bevel.Str2 = "ODM"; bevel.Str3 = "ODM2"; bevel.Str4 = "GL";
            bevel.Number2 = 100; bevel.Number3 = 50; bevel.Number4 = 360;

            // Only the parameters are checked here, not the messages of the run.
            Command.Run(() => new SpecialForms(mac, ButtonSpecial.Var4, settings, variant, ButtonVar9.Var9a, ButtonVar8.Var8a).Process());
            var pars = mac.NodeData.Parameters;
            Assert.Equal(byDepth ? "atan((POSD-[GL])/[ODM])" : "atan([ODM2]/[ODM])", pars["KOT"].Formula);
            Assert.Equal(new[] { 100d, byDepth ? 360d : 50d }, new[] { "ODM", byDepth ? "GL" : "ODM2" }.Select(n => ((ParFloat)pars[n]).Value));
        }

        /// <summary>The bevel 4c on the left: a single front moves past the bevel's leg and narrows by as much.</summary>
        [Fact]
        public void SF_Bevel4cOnTheLeft_NarrowsTheSingleFront()
        {
            Host.Reset();
            MTproMacro mac = null;
            Assert.Empty(Command.Run(() => mac = Cabinet()));
            var front = (ComplexNode)((PositionNode)mac.NodeData).AddCommonNode(CommonNodeNames.Fronts).Nodes.Add(new ComplexNode("Front"), false);
            front.Nodes.Add(new CuboidNode("Door"), false);
            front.W.Formula = "POSW";
            var settings = new SettingsSpecialForms();
            settings.Var4c.Str1 = "KOT"; settings.Var4c.Str2 = "ODM"; settings.Var4c.Number1 = 45; settings.Var4c.Number2 = 100;

            Command.Run(() => new SpecialForms(mac, ButtonSpecial.Var4, settings, ButtonVar4.Var4c, ButtonVar9.Var9a, ButtonVar8.Var8a).Process());
            var stored = StoredMacro().NodeData.Filter<ComplexNode>(n => n.Name == "Front").Single();
            // Moved right, its right edge stays at the cabinet's.
            Assert.True(stored.X.Value > 0);
            Assert.Equal(600d, stored.X.Value + stored.W.Value, 3);
        }

        /// <summary>The bevel 4c on the left or the right of a cabinet with a mask: the mask's copy along the bevel keeps its bottom's offset.</summary>
        [Theory]
        [InlineData(MelbeMex.ElementTypes.SideLeft)]
        [InlineData(MelbeMex.ElementTypes.SideRight)]
        public void SF_Bevel4c_KeepsTheMaskBottomsOffset(MelbeMex.ElementTypes side)
        {
            Host.Reset();
            var pos = new PositionNode("P1", 600, 560, 720);
            // In the corpus, as the construction code puts them (the cuts reach the cabinet's parameters three levels up).
            var corpus = pos.Nodes.Add(new ComplexNode("Corpus") { Type = ComplexTypes.Corpus }, false);
            foreach (var type in new[] { side, MelbeMex.ElementTypes.Top })
                corpus.Nodes.Add(new CuboidNode(type.ToString()) { Type = type }, false);
            // The mask, as GetMask finds it by its name: a plate of a bottom 20 to the front and a side.
            var plate = (ComplexNode)pos.Nodes.Add(new ComplexNode("Pokrivne"), false).Nodes.Add(new ComplexNode("Plate"), false);
            ((ElementNode)plate.Nodes.Add(new CuboidNode("Bottom"), false)).Y.Formula = "[.Y]-20";
            plate.Nodes.Add(new CuboidNode("Side"), false);
            MTproMacro mac = null;
            Assert.Empty(Command.Run(() => mac = MTproMacro.Create(pos, new MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D())));
            var settings = new SettingsSpecialForms();
            settings.Var4c.Str1 = "KOT"; settings.Var4c.Str2 = "ODM"; settings.Var4c.Number1 = 45; settings.Var4c.Number2 = 100;
            settings.Var4c.Orient1 = side == MelbeMex.ElementTypes.SideLeft; settings.Var4c.Orient2 = !settings.Var4c.Orient1;

            Command.Run(() => new SpecialForms(mac, ButtonSpecial.Var4, settings, ButtonVar4.Var4c, ButtonVar9.Var9a, ButtonVar8.Var8a).Process());
            var copy = mac.NodeData.Filter<ComplexNode>(n => n.Name == "Plate").Last();
            // The bottom sits at its plate's place, which takes the offset after the bevel's.
            Assert.Equal("[.Y]", ((ElementNode)copy.Nodes[0]).Y.Formula);
            Assert.Contains("]-20", copy.Y.Formula);
        }
    }
}
