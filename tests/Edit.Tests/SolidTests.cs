using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;
using static Edit.Tests.ExchangeTests;

namespace Edit.Tests
{
    /// <summary>The commands that change an element's body: AR, AC3D, AOS, AA, AI, FEF, FEFP, FMF, DE (a tool).</summary>
    [Collection("MTpro")]
    public class SolidTests
    {
        public SolidTests(MTproStart start)
        {
        }

        /// <summary>
        /// The cabinet (its side and door); returns the id of the first entity a command draws next
        /// (the edge lines or stretch points it draws for a pick).
        /// </summary>
        private static uint CabinetAndNextId(params NodeObject[] fittings)
        {
            Host.Reset();
            Cabinet("P1", 600, 0, MelbeMex.ElementTypes.DoorLeft, fittings);
            Stored("P1");
            return Host.Entities.Max(e => e.id) + 1;
        }

        /// <summary>Answers the rounding or chamfer form with these offsets.</summary>
        private static bool Offsets(Form form, params string[] offsets)
        {
            if (!(form is MTpro.FormRoundChamfer)) return false;
            var boxes = Answer.Boxes(form);
            boxes[0].Text = offsets[0];
            if (offsets.Length > 1) boxes[2].Text = offsets[1];
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void AR_RoundsThePickedEdgeOfTheSide()
        {
            uint line = CabinetAndNextId();
            // The side, then the first edge line drawn (its front bottom edge).
            Host.Picks("entity " + Body("P1", "Side"), "entity " + line, "cancel", "cancel");

            Assert.Equal(new[] { "FormRoundChamfer" }, Command.Run(MTpro.Edit.Round3D, f => Offsets(f, "5")).Select(s => s.Split(':')[0]));

            var round = Side().Nodes.OfType<Round3DNode>().Single();
            Assert.Equal(5d, round.Rad.Value);
            Assert.Equal(((uint)CuboidEdges.FrontBottom).ToString(), round.Edges.Value);
            Assert.DoesNotContain(Host.Entities, e => e.id == 2);
        }

        [Fact]
        public void AC3D_ChamfersThePickedEdgeOfTheSide()
        {
            uint line = CabinetAndNextId();
            Host.Picks("entity " + Body("P1", "Side"), "entity " + line, "cancel", "cancel");

            Assert.Equal(new[] { "FormRoundChamfer" }, Command.Run(MTpro.Edit.Chamfer3D, f => Offsets(f, "5", "3")).Select(s => s.Split(':')[0]));

            var chamfer = Side().Nodes.OfType<Chamfer3DNode>().Single();
            Assert.Equal(new[] { 5d, 3d }, new[] { chamfer.Off1.Value, chamfer.Off2.Value });
            Assert.Equal(((uint)CuboidEdges.FrontBottom).ToString(), chamfer.Edges.Value);
            Assert.DoesNotContain(Host.Entities, e => e.id == 2);
        }

        /// <summary>Answers the question of a new or an existing one with "Existing", the form with these offsets.</summary>
        private static bool ExistingAndOffsets(Form form, params string[] offsets)
        {
            if (!(form is VelraLin.CustomMessageBox)) return Offsets(form, offsets);
            Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn2").PerformClick();
            return true;
        }

        /// <summary>
        /// The door with two roundings or chamfers of no edges: editing an existing one edits the
        /// first, with the picked edge, and asks for no preview pick.
        /// </summary>
        [Theory]
        [InlineData("AR")]
        [InlineData("AC3D")]
        public void EditingAmongTwoWithNoEdges_EditsTheFirst(string command)
        {
            uint line = CabinetAndNextId(command == "AR" ? new NodeObject[] { new Round3DNode("R1"), new Round3DNode("R2") } : new NodeObject[] { new Chamfer3DNode("C1"), new Chamfer3DNode("C2") });
            Host.Picks("entity " + Body("P1", "Door"), "entity " + line, "cancel", "cancel");

            var shown = Command.Run(commands[command], f => ExistingAndOffsets(f, "5", "3"));

            Assert.Equal(new[] { "CustomMessageBox", "FormRoundChamfer" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { ((uint)CuboidEdges.FrontBottom).ToString(), "" }, Door("P1").Nodes.Select(n => n.Parameters["Edges"].Value));
        }

        /// <summary>AC3D editing a chamfer given by a formula, on a vertical and a horizontal edge: the offsets typed replace it.</summary>
        [Fact]
        public void AC3D_EditingOnAVerticalAndAHorizontalEdge_TakesTheTypedOffsets()
        {
            var existing = new Chamfer3DNode("C1");
            existing.Off1.Formula = "[.T]";
            uint line = CabinetAndNextId(existing);
            // The front bottom edge, then the vertical left front one.
            Host.Picks("entity " + Body("P1", "Door"), "entity " + line, "entity " + (line + 4), "cancel", "cancel");

            Command.Run(MTpro.Edit.Chamfer3D, f => ExistingAndOffsets(f, "5", "3"));

            var chamfer = Door("P1").Nodes.OfType<Chamfer3DNode>().Single();
            Assert.All(new[] { chamfer.Off1.Formula, chamfer.Off2.Formula }, f => Assert.True(string.IsNullOrEmpty(f)));
            Assert.Equal(new[] { 5d, 3d }, new[] { chamfer.Off1.Value, chamfer.Off2.Value });
        }

        /// <summary>AC3D with the question of a new or an existing chamfer closed: its edge lines go, the chamfer stays.</summary>
        [Fact]
        public void AC3D_WithTheQuestionClosed_LeavesNoEdgeLines()
        {
            CabinetAndNextId(new Chamfer3DNode("C1"));
            Host.Picks("entity " + Body("P1", "Door"), "cancel");

            Assert.Equal(new[] { "CustomMessageBox" }, Command.Run(MTpro.Edit.Chamfer3D).Select(s => s.Split(':')[0]));
            Assert.Empty(Host.Entities.OfType<CMegaLine>());
            Assert.Equal("", Door("P1").Nodes.OfType<Chamfer3DNode>().Single().Edges.Value);
        }

        /// <summary>AC3D with a line picked that is none of its edge lines (one drawn before the cabinet): it is passed over.</summary>
        [Fact]
        public void AC3D_ALinePickedThatIsNoEdgeLine_IsPassedOver()
        {
            Host.Reset();
            var line = new CMegaLine();
            Assert.True(line.CreateEntity());
            Cabinet("P1", 600);
            Host.Picks("entity " + Body("P1", "Side"), "entity " + line.id, "cancel", "cancel");

            Assert.Empty(Command.Run(MTpro.Edit.Chamfer3D));
            Assert.Empty(Side().Nodes);
            Assert.Equal(new[] { line.id }, Host.Entities.OfType<CMegaLine>().Select(l => l.id));
        }

        /// <summary>DE for a tool, its pick cancelled or the side picked, which has no tool: nothing is switched off.</summary>
        [Theory]
        [InlineData("cancel")]
        [InlineData("side")]
        public void DE_ForAToolOfNone_SwitchesNothingOff(string pick)
        {
            CabinetAndNextId();
            Host.Picks(pick == "side" ? "entity " + Body("P1", "Side") : "cancel");

            var shown = Command.Run(MTpro.Edit.DeactivateElements, f =>
            {
                if (!(f is VelraLin.CustomMessageBox)) return false;
                Answer.Controls(f).OfType<Button>().First(b => b.Name == "btn2").PerformClick();
                return true;
            });

            Assert.Equal(new[] { "CustomMessageBox" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { 1d, 1d }, Stored("P1").NodeData.GetElements().Select(e => e.Act.Value));
        }

        /// <summary>
        /// The body of a fitting macro in the cabinet (a knob, 20 x 30 x 40 in the macro folder) is
        /// no element: it gets no edge lines, and the next pick is asked for.
        /// </summary>
        [Theory]
        [InlineData("AR")]
        [InlineData("AC3D")]
        public void AFittingMacrosBody_IsPassedOver(string command)
        {
            Host.Reset();
            var mac = new Macro(System.IO.Path.Combine(MelbeMex.Global.Params.MacPath, "knob.mac"));
            mac.Pmac = new CPlaceMac { dpt = new CPoint3D(), flags = PlaceMacFlags.PMF_TAKE_DPT3D };
            mac.AddItem(Megacad.Call.CreateCuboid(20, 30, 40, new CMat44()));
            Assert.NotEqual(0u, mac.CreateMacro());
            mac.FillItems();
            Assert.True(mac.SaveToFile(new CPoint3D(), SaveToFlags.CreatePath));
            Assert.True(mac.DeleteMacro());
            var knob = new MacroNode("Knob");
            knob.Parameters["MPath"].Value = "knob.mac";
            Cabinet("P1", 600, 0, MelbeMex.ElementTypes.DoorLeft, knob);
            MTproMacro p1 = Stored("P1");
            uint body = p1.Items.Single(e => p1.GetNode(e) is MacroNode).id;
            Host.Picks("entity " + body, "cancel");

            Assert.Empty(Command.Run(commands[command]));
            Assert.Equal(new[] { "pick entity: entity " + body, "pick entity: cancel" }, Host.Log.Where(l => l.StartsWith("pick")));
            Assert.DoesNotContain(Host.Entities, e => e is CMegaLine);
        }

        /// <summary>The side as the drawing holds it now.</summary>
        private static ElementNode Side()
        {
            return Stored("P1").NodeData.GetElements().Single(e => e.Name == "Side");
        }

        /// <summary>AOS and AI take the door into the side's operation and out of the cabinet.</summary>
        [Theory]
        [InlineData(Operations.Subtract)]
        [InlineData(Operations.Intersect)]
        public void AOS_AI_TakeTheToolIntoTheBlanksOperation(Operations operation)
        {
            CabinetAndNextId();
            Host.Picks("select " + Body("P1", "Side"), "select " + Body("P1", "Door"));

            Assert.Empty(Command.Run(() => MTpro.Edit.ElementBooleanOperation(operation)));

            var op = Side().Nodes.OfType<OperationNode>().Single();
            Assert.Equal(operation, op.Operation);
            Assert.Equal("Door", op.Nodes.Single().Name);
            Assert.DoesNotContain(Stored("P1").NodeData.Nodes, n => n.Name == "Door");
        }

        /// <summary>AA asks whether to delete the tool: answered no, the door stays and the copy follows it.</summary>
        [Fact]
        public void AA_AddsTheToolToTheBlank_AndKeepsItWhenAsked()
        {
            CabinetAndNextId();
            Host.Picks("select " + Body("P1", "Side"), "select " + Body("P1", "Door"));

            Assert.Equal(new[] { "MessageBox: Ali želite izbrisati orodje?" }, Command.Run(() => MTpro.Edit.ElementBooleanOperation(Operations.Sum)));

            var copy = Side().Nodes.OfType<OperationNode>().Single().Nodes.OfType<ElementNode>().Single();
            Assert.Equal("[" + TreeIO.GetRelPath(copy.FullPath, Door("P1").FullPath, true) + ".L]", copy.L.Formula);
            Assert.Contains(Stored("P1").NodeData.Nodes, n => n.Name == "Door");
        }

        /// <summary>
        /// Answers the element-or-tool question with "Element" and the value box with this value;
        /// other forms are closed.
        /// </summary>
        private static bool ElementAndValue(Form form, string value)
        {
            if (form is VelraLin.CustomMessageBox)
                Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn1").PerformClick();
            else if (form.GetType() == typeof(Form))
            {
                Answer.Boxes(form)[0].Text = value;
                Answer.Press(form, "OK");
            }
            else return false;
            return true;
        }

        [Fact]
        public void FEF_StretchesThePickedSideByTheGivenValue()
        {
            // The stretch points are drawn after the pick: left, right, back, front, base front, base back.
            uint first = CabinetAndNextId();
            Host.Picks("entity " + Body("P1", "Side"), "entity " + (first + 1), "point 100 100 100", "cancel");

            var shown = Command.Run(MTpro.Edit.InteractiveElementChange, f => ElementAndValue(f, "50"));

            // The right end of the side (Ks 4: its length) moves out by the value typed; the side is drawn anew.
            Assert.Equal(new[] { "CustomMessageBox", "Form" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { 770d, 560d, 18d }, new[] { Side().L.Value, Side().W.Value, Side().T.Value });
            Assert.DoesNotContain(Host.Entities, e => e.id == 2);
        }

        [Fact]
        public void FMF_WidensThePickedCabinetByTheGivenValue()
        {
            // The stretch points drawn after the pick: left, right, back, front, base front, base back.
            uint first = CabinetAndNextId();
            Host.Picks("entity " + Body("P1", "Side"), "entity " + (first + 1), "point 900 0 0", "cancel");

            Assert.Equal(new[] { "Form: Vrednost" }, Command.Run(MTpro.Edit.InteractivePositionChange, f => ElementAndValue(f, "100")));

            // The cabinet is 100 wider, its stored size too, and the door that follows its width is drawn so.
            MTproMacro p1 = Stored("P1");
            Assert.Equal(new[] { 700d, 700d }, new[] { ((ComplexNode)p1.NodeData).W.Value, p1.BasicInfo.Width });
            CBox3D door = Box(Body("P1", "Door"));
            Assert.Equal(696d, door.UpperRight.x - door.LowerLeft.x, 3);
        }

        [Fact]
        public void FEFP_WithNoPartToLinkTo_StretchesThePickedSideByTheGivenValue()
        {
            uint first = CabinetAndNextId();
            Host.Picks("entity " + Body("P1", "Side"), "entity " + (first + 1), "point 0 0 770", "cancel");

            var shown = Command.Run(MTpro.Edit.InteractiveElementChangeParametric, f => ElementAndValue(f, "50"));

            // No other part's face at the point: the plain stretch, a value and no formula.
            Assert.Equal(new[] { "CustomMessageBox", "Form" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(770d, Side().L.Value);
            Assert.Equal("", Side().L.Formula ?? "");
        }

        /// <summary>What MegaMain calls for each command of this class.</summary>
        private static readonly Dictionary<string, System.Action> commands = new Dictionary<string, System.Action>
        {
            ["AR"] = MTpro.Edit.Round3D, ["AC3D"] = MTpro.Edit.Chamfer3D, ["FMF"] = MTpro.Edit.InteractivePositionChange,
            ["AOS"] = () => MTpro.Edit.ElementBooleanOperation(Operations.Subtract),
        };

        /// <summary>A cancelled pick ends the command: no message, the cabinet as it was.</summary>
        [Theory]
        [InlineData("AR", "pick entity: cancel")]
        [InlineData("AC3D", "pick entity: cancel")]
        [InlineData("FMF", "pick entity: cancel")]
        [InlineData("AOS", "pick select: cancel")]
        public void CancelledPick_EndsTheCommand(string command, string asked)
        {
            CabinetAndNextId();
            uint[] before = Stored("P1").Items.Select(e => e.id).ToArray();
            Host.Picks("cancel");

            Assert.Empty(Command.Run(commands[command]));
            Assert.Contains(asked, Host.Log);
            Assert.Equal(before, Stored("P1").Items.Select(e => e.id));
        }

        /// <summary>AR with no edge picked opens no form and adds no rounding.</summary>
        [Fact]
        public void AR_WithNoEdgePicked_AddsNothing()
        {
            CabinetAndNextId();
            Host.Picks("entity " + Body("P1", "Side"), "cancel", "cancel");

            Assert.Empty(Command.Run(MTpro.Edit.Round3D));
            Assert.Empty(Side().Nodes);
        }

        /// <summary>The element-or-tool question closed: FEF and FEFP end before asking for a pick.</summary>
        [Theory]
        [InlineData("FEF")]
        [InlineData("FEFP")]
        public void ElementChange_WithTheQuestionClosed_EndsAtOnce(string command)
        {
            CabinetAndNextId();
            Host.Picks("entity " + Body("P1", "Side"));

            var shown = Command.Run(command == "FEF" ? (System.Action)MTpro.Edit.InteractiveElementChange : MTpro.Edit.InteractiveElementChangeParametric);
            Assert.Equal(new[] { "CustomMessageBox" }, shown.Select(s => s.Split(':')[0]));
            Assert.DoesNotContain(Host.Log, l => l.StartsWith("pick"));
            Assert.Equal(720d, Side().L.Value);
        }

        /// <summary>A blank outside any cabinet (a line drawn before it) is refused with the code's message.</summary>
        [Fact]
        public void AOS_RefusesABlankThatIsNoCabinetPart()
        {
            Host.Reset();
            var line = new CMegaLine();
            Assert.True(line.CreateEntity());
            Cabinet("P1", 600);
            Host.Picks("select " + line.id);

            Assert.Equal(new[] { "MessageBox: Izbrani element ni MTpro konstrukcija!!" }, Command.Run(commands["AOS"]));
            Assert.Empty(Side().Nodes);
        }
    }
}
