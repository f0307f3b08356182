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
        /// <summary>What MegaMain calls for each command (005_MTpro/src/MegaInvoke.cs).</summary>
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

        /// <summary>Runs the command on an empty drawing whose picks all answer cancel; returns what opened.</summary>
        private static List<string> Run(string command)
        {
            Drawing.Reset("cancel", "cancel", "cancel");
            var shown = Dialogs.Closing(commands[command]);
            Assert.Empty(Drawing.Entities);
            return shown;
        }

        /// <summary>
        /// Builds the cabinet (Drawing.Cabinet: its side is entity 2), then runs the command with
        /// these picks; returns what opened.
        /// </summary>
        private static List<string> RunOnCabinet(string command, params string[] picks)
        {
            Drawing.Reset();
            Assert.Empty(Dialogs.Closing(() => Assert.NotNull(Drawing.Cabinet())));
            Drawing.Picks(picks);
            return Dialogs.Closing(commands[command]);
        }

        /// <summary>The cabinet as the drawing holds it now.</summary>
        private static MTproBasicInfo Stored()
        {
            MTproMacroList list = null;
            Assert.Empty(Dialogs.Closing(() => list = new MTproMacroList(true, true, false)));
            return list.Single().BasicInfo;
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
            Drawing.Picks(picks);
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
            Assert.Contains("MegaCMD RegenAll", Drawing.Log);
        }

        /// <summary>A redraw draws the cabinet's side and tree file anew, in the same place of the macro.</summary>
        [Theory]
        [InlineData("RM", "entity 2")]
        [InlineData("RMALL")]
        public void Redraw_DrawsTheCabinetAnew(string command, params string[] picks)
        {
            Assert.Empty(RunOnCabinet(command, picks));
            var ents = Drawing.Entities;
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
            Assert.Equal(new uint[] { 1, 4, 2, 3 }, Drawing.Entities.Select(e => e.id));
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
            Drawing.Reset();
            Assert.Empty(Dialogs.Closing(() => Drawing.Cabinet()));
            // The side, then the first of the edge lines drawn for the pick (5 on).
            Drawing.Picks("entity 2", "entity 5");
            var shown = Drawing.Answering(commands["AD"], Drawing.Press("OK"));

            Assert.Equal(new[] { "FormNutFalz: Utor" }, shown);
            var cut = Assert.IsType<OperationNode>(StoredSide().Nodes.Single());
            Assert.Equal(Operations.Subtract, cut.Operation);
            Assert.Equal("Utor", cut.Nodes.Single().Name);
            Assert.DoesNotContain(Drawing.Entities, e => e.id == 2);
        }

        [Fact]
        public void EditKs_GivesTheSelectedElementTheNewKs()
        {
            Drawing.Reset();
            Assert.Empty(Dialogs.Closing(() => Drawing.Cabinet()));
            Drawing.Picks("select 2");
            var shown = Drawing.Answering(commands["PEKS"], form =>
            {
                Drawing.Controls(form).OfType<NumericUpDown>().Single().Value = 1;
                Drawing.Press("OK")(form);
            });

            Assert.Equal(new[] { "FormKs: Ks" }, shown);
            Assert.Equal("1", StoredSide().Ks.Formula);
            // The side was drawn anew.
            Assert.DoesNotContain(Drawing.Entities, e => e.id == 2);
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
            Assert.Equal(new uint[] { 1, 4, 2, 3 }, Drawing.Entities.Select(e => e.id));
        }

        [Fact]
        public void Analyze_CountsTheDrawing_AndDeletesTheChosenType()
        {
            Drawing.Reset();
            Assert.Empty(Dialogs.Closing(() => Drawing.Cabinet()));
            string count = null;
            var shown = Drawing.Answering(commands["ANALYZE"], form =>
            {
                var rows = Drawing.Controls(form).ToList();
                var macros = rows.OfType<RadioButton>().Single(r => r.Text == "Macros");
                count = rows[rows.IndexOf(macros) + 1].Text;
                macros.Checked = true;
                Drawing.Press("Delete")(form);
            });

            Assert.Equal("1", count);
            Assert.Equal(new[] { "FormAnalyzePrt: Analiza risbe", "MessageBox: Brisanje končano!", "FormAnalyzePrt: Analiza risbe" }, shown);
            Assert.Empty(Drawing.Entities);
        }

        [Fact]
        public void InsertMacroManual_BuildsTheCabinetOfThePickedMacroFile()
        {
            Drawing.Reset();
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "machining-tests", "P1.mac");
            Assert.Empty(Dialogs.Closing(() =>
            {
                var mac = Drawing.Cabinet();
                mac.name = file;
                Assert.True(mac.SaveToFile(new CPoint3D(), SaveToFlags.CreatePath));
                Assert.True(mac.Delete());
            }));
            Assert.Empty(Drawing.Entities);

            Drawing.Picks("file " + file);
            Assert.Empty(Dialogs.Closing(commands["INSMACMAN"]));

            Assert.Equal("Side", StoredSide().Name);
            Assert.Equal("P1", Stored().PosName);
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
            Assert.Equal(new[] { pick }, Drawing.Log.Where(l => l.StartsWith("pick ")));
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
            Assert.Empty(Drawing.Log.Where(l => l.StartsWith("pick ")));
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
            Assert.Empty(Drawing.Log.Where(l => l.StartsWith("pick ")));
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
            Assert.Empty(Drawing.Log.Where(l => l.StartsWith("pick ")));
        }
    }
}
