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
using VelraLin;
using Xunit;

namespace Edit.Tests
{
    /// <summary>The commands that exchange cabinets, doors and fronts: INSMACEXCG, VRATALD, VRATADS, CMA, CSC.</summary>
    [Collection("MTpro")]
    public class ExchangeTests
    {
        public ExchangeTests(MTproStart start)
        {
        }

        /// <summary>A fitting material of this drill type with one hole row: 2 holes 5 mm wide, 128 apart.</summary>
        public static void Fitting(string key, DrillTypes drill, int id)
        {
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_ID, MAT_DRILL, MAT_FACT, MAT_REST) VALUES (@p0, @p0, @p1, @p2, 1, 0) MATCHING (MAT_KEY)", key, id, (int)drill);
            Host.Sql("UPDATE OR INSERT INTO MATHOLES (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE, MH_INT1, MH_DOUBLE1, MH_DIA, MH_DEP) VALUES (@p0, 1, 1, 2, 128, 5, '12') MATCHING (MH_MAT_KEY, MH_HOLE_ID)", key);
        }

        /// <summary>
        /// A cabinet position of this width at this place, built by the construction code, with a
        /// side and a front of the given type; returns its macro.
        /// </summary>
        public static MTproMacro Cabinet(string name, double width, double x = 0, ElementTypes front = ElementTypes.DoorLeft, params NodeObject[] fittings)
        {
            var pos = new PositionNode(name, width, 560, 720);
            var side = new CuboidNode("Side") { Type = ElementTypes.SideLeft };
            side.Ks.Value = 4;
            side.L.Value = 720;
            side.W.Value = 560;
            side.T.Value = 18;
            pos.Nodes.Add(side, false);
            var door = new CuboidNode("Door") { Type = front };
            door.Ks.Value = 4;
            door.L.Value = 716;
            door.W.Value = width - 4;
            door.T.Value = 19;
            pos.Nodes.Add(door, false);
            // The front follows the position's width, as a cabinet's parts do.
            door.W.Formula = "[.W]-4";
            foreach (NodeObject fitting in fittings) door.Nodes.Add(fitting, false);
            MTproMacro mac = null;
            Assert.Empty(Dialogs.Closing(() => mac = MTproMacro.Create(pos, new MTproBasicInfo(name) { Width = width, Depth = 560, Height = 720 }, new CPoint3D(x, 0, 0))));
            return mac;
        }

        /// <summary>The body drawn for the element of this name in the macro of this name.</summary>
        public static uint Body(string macro, string element)
        {
            var mac = Stored(macro);
            uint eid = mac.NodeData.GetElements().Single(e => e.Name == element).Eid;
            return mac.Items.First(e => e.type == MegaType.MT_OBJ3D && e.appl.GetEid() == eid).id;
        }

        /// <summary>The front of the macro of this name, as the drawing holds it now.</summary>
        public static ElementNode Door(string macro)
        {
            return Stored(macro).NodeData.GetElements().Single(e => e.Name == "Door");
        }

        public static CBox3D Box(uint body)
        {
            return Host.PlacedBox((CMegaObj3D)CMegaEntity.GetEntity(body));
        }

        /// <summary>The macro of this name, as the drawing holds it now.</summary>
        public static MTproMacro Stored(string name)
        {
            MTproMacroList list = null;
            Assert.Empty(Command.Run(() => list = new MTproMacroList(true, true, false)));
            return list.Single(m => m.name == name);
        }

        [Fact]
        public void INSMACEXCG_SwapsThePlacesAndWidthsOfTwoCabinets()
        {
            Host.Reset();
            Cabinet("P1", 600);
            Cabinet("P2", 800, 1000);
            Host.Picks("entity " + Body("P1", "Side"), "entity " + Body("P2", "Side"), "cancel");

            Assert.Empty(Command.Run(MTpro.Edit.ExChangeMacroPosition));

            // Each cabinet's front is drawn anew in the other's place, as wide as the other was.
            CBox3D door1 = Box(Body("P1", "Door")), door2 = Box(Body("P2", "Door"));
            Assert.Equal(new[] { 1000d, 1796d }, new[] { door1.LowerLeft.x, door1.UpperRight.x });
            Assert.Equal(new[] { 0d, 596d }, new[] { door2.LowerLeft.x, door2.UpperRight.x });
            Assert.Equal(new[] { 800d, 600d }, new[] { ((ComplexNode)Stored("P1").NodeData).W.Value, ((ComplexNode)Stored("P2").NodeData).W.Value });
        }

        [Fact]
        public void VRATALD_TurnsALeftDoorRight_AndMirrorsItsHandle()
        {
            Host.Reset();
            Fitting("EHAN128", DrillTypes.Handle, 9201);
            var handle = new MTHandle { Sides = ((int)MThandleSides.HorRightBottom).ToString() };
            handle.Mat.Value = "EHAN128";
            Cabinet("P1", 600, 0, ElementTypes.DoorLeft, handle);
            Host.Picks("entity " + Body("P1", "Door"), "cancel");

            Assert.Empty(Command.Run(MTpro.Edit.ExChangeDoorTypeLR));

            ElementNode door = Door("P1");
            Assert.Equal(ElementTypes.DoorRight, door.Type);
            Assert.Equal(((int)MThandleSides.HorLeftBottom).ToString(), door.Nodes.OfType<MTHandle>().Single().Sides);
        }

        [Fact]
        public void VRATADS_TurnsALiftDoorToADropDoor_AndTurnsItsHandle()
        {
            Host.Reset();
            Fitting("EHAN128", DrillTypes.Handle, 9201);
            var handle = new MTHandle { Sides = ((int)MThandleSides.HorMiddleBottom).ToString() };
            handle.Mat.Value = "EHAN128";
            Cabinet("P1", 600, 0, ElementTypes.DoorLift, handle);
            Host.Picks("entity " + Body("P1", "Door"), "cancel");

            Assert.Empty(Command.Run(MTpro.Edit.ExChangeDoorTypeUD));

            ElementNode door = Door("P1");
            Assert.Equal(ElementTypes.DoorDrop, door.Type);
            Assert.Equal(((int)MThandleSides.VerRightMiddle).ToString(), door.Nodes.OfType<MTHandle>().Single().Sides);
        }

        /// <summary>
        /// A front template in the templates folder Fronts: a frame of a bar 20 thick and a panel,
        /// with the parameters a front template has.
        /// </summary>
        private static void FrameTemplate()
        {
            string folder = Path.Combine(Global.Params.MtsxPath, "Fronts");
            Directory.CreateDirectory(folder);
            // The templates' default icon; GDI+ reads the path as written (with its backslashes), the
            // file checks read it mapped, so it is written under both.
            using (var bmp = new Bitmap(48, 48))
            {
                bmp.Save(Path.Combine(Global.Params.MtsxPath, "Default.bmp"));
                using (var file = File.Create(Path.Combine(Global.Params.MtsxPath, "Default.bmp")))
                    bmp.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            var frame = new ComplexNode("Frame") { Type = ComplexTypes.FrontOut, Version = NodeObject.CurrentVersion };
            foreach (string par in new[] { "ZRL", "ZRD", "ZRS", "ZRZ" }) frame.Parameters.Add(new ParFloat(par) { Value = 5 });
            var bar = new CuboidNode("Bar") { Type = ElementTypes.VerticalBar };
            bar.L.Value = 700;
            bar.W.Value = 60;
            bar.T.Value = 20;
            frame.Nodes.Add(bar, false);
            frame.Nodes.Add(new CuboidNode("Panel"), false);
            XmlSettings.WriteToXmlFile(Path.Combine(folder, "Frame.mtsx"), new Mtsx { NodeData = frame });
        }

        /// <summary>Answers the template lookup by clicking the template of this name.</summary>
        private static bool Choose(Form form, string template)
        {
            if (!(form is MTpro.FormMain)) return false;
            var strip = (ToolStrip)form.GetType().GetField("tsMtsx", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            form.GetType().GetMethod("mtsxItem_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { strip.Items.Cast<ToolStripItem>().First(i => i.Text == template), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            return true;
        }

        [Fact]
        public void CMA_PutsTheChosenFrontTemplateOnTheSelectedDoor()
        {
            Host.Reset();
            FrameTemplate();
            // The element the door becomes (English settings).
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC) VALUES (@p0, @p1) MATCHING (EL_KEY)", "FR_OUTER", "Outer front");
            Cabinet("P1", 600);
            Host.Picks("select " + Body("P1", "Door"), "cancel");

            Assert.Equal(new[] { "FormMain" }, Command.Run(MTpro.Edit.ExChangeNodeMtsx, f => Choose(f, "Frame")).Select(s => s.Split(':')[0]));

            // The frame follows the door's place and size; the door takes the bar's thickness.
            NodeObject tree = Stored("P1").NodeData;
            var frame = tree.Nodes.OfType<ComplexNode>().Single(n => n.Name == "Frame");
            Assert.Equal("[" + frame.RelPathTo(Door("P1")) + ".W]", frame.W.Formula);
            Assert.Equal(0d, frame.Parameters["ZRL"].Value);
            ElementNode door = Door("P1");
            Assert.Equal(20d, door.T.Value);
            Assert.Equal("FR_OUTER", door.Elem.StringValue);
        }

        [Fact]
        public void CSC_SaysItIsUnderConstruction_AndChangesNothing()
        {
            Host.Reset();
            Cabinet("P1", 600);
            uint[] before = Stored("P1").Items.Select(e => e.id).ToArray();

            Assert.Equal(new[] { "MessageBox: Under construction!" }, Command.Run(MTpro.Edit.ExChangeElementNodeMtsx));
            Assert.Equal(before, Stored("P1").Items.Select(e => e.id));
        }

        /// <summary>What MegaMain calls for each command of this class.</summary>
        private static readonly Dictionary<string, System.Action> commands = new Dictionary<string, System.Action>
        {
            ["INSMACEXCG"] = MTpro.Edit.ExChangeMacroPosition, ["VRATALD"] = MTpro.Edit.ExChangeDoorTypeLR,
            ["VRATADS"] = MTpro.Edit.ExChangeDoorTypeUD, ["CMA"] = MTpro.Edit.ExChangeNodeMtsx,
        };

        /// <summary>A cancelled pick ends the command: no message, the cabinet as it was.</summary>
        [Theory]
        [InlineData("INSMACEXCG", "pick entity: cancel")]
        [InlineData("VRATALD", "pick entity: cancel")]
        [InlineData("VRATADS", "pick entity: cancel")]
        [InlineData("CMA", "pick select: cancel")]
        public void CancelledPick_EndsTheCommand(string command, string asked)
        {
            Host.Reset();
            Cabinet("P1", 600);
            uint[] before = Stored("P1").Items.Select(e => e.id).ToArray();
            Host.Picks("cancel");

            Assert.Empty(Command.Run(commands[command]));
            Assert.Contains(asked, Host.Log);
            Assert.Equal(before, Stored("P1").Items.Select(e => e.id));
        }

        /// <summary>Only doors of the command's kind are turned: a picked side stays as it is.</summary>
        [Theory]
        [InlineData("VRATALD")]
        [InlineData("VRATADS")]
        public void DoorType_LeavesAPickedSide(string command)
        {
            Host.Reset();
            Cabinet("P1", 600);
            Host.Picks("entity " + Body("P1", "Side"), "cancel");

            Assert.Empty(Command.Run(commands[command]));
            Assert.Equal(ElementTypes.SideLeft, Stored("P1").NodeData.GetElements().Single(e => e.Name == "Side").Type);
            Assert.Equal(ElementTypes.DoorLeft, Door("P1").Type);
        }

        /// <summary>A closed template lookup ends CMA without a change to the cabinet.</summary>
        [Fact]
        public void CMA_WithTheTemplateLookupClosed_ChangesNothing()
        {
            Host.Reset();
            FrameTemplate();
            Cabinet("P1", 600);
            Host.Picks("select " + Body("P1", "Door"), "cancel");

            Assert.Equal(new[] { "FormMain" }, Command.Run(MTpro.Edit.ExChangeNodeMtsx).Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { "Side", "Door" }, Stored("P1").NodeData.Nodes.Select(n => n.Name));
            Assert.Equal(19d, Door("P1").T.Value);
        }
    }
}
