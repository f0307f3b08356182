using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using MelbeMex;
using ElvoRix.Locator;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The commands that turn bodies and cabinets into joints and panels: OBJBUFF makes a body's faces
    /// panels of a new position; MOZCAD finds the joint of two picked boards and lays out connectors on it;
    /// HW's automatic run adds a connector node at each joint of the picked cabinet; MDH shifts a picked
    /// connector hole. An element switched on only to find its joints is switched back.
    /// </summary>
    [Collection("MTpro")]
    public class JointsCommandTests
    {
        public JointsCommandTests(MTproStart start)
        {
        }

        [Fact]
        public void OBJBUFF_MakesTheBodysFacesPanelsOfANewPosition()
        {
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_ROT, MAT_ID, MAT_FACT, MAT_REST) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 0) MATCHING (MAT_KEY)", "BUFFMAT", "Board", 19, 0, 9201);
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_MAT1_KEY, EL_MAT1_QTY, EL_MAT1_THK) VALUES (@p0, @p1, @p2, 1, 19) MATCHING (EL_KEY)", "BUFF", "Buffer", "BUFFMAT");
            Host.Reset();
            var body = Obj3D.CreateCuboid(100, 50, 20, new CMat44());
            body.CreateEntity();
            // The body picked; no face excluded (the face pick cancelled); the position placed at the origin; the end.
            Host.Picks("entity " + body.id, "cancel", "point 0 0 0", "cancel");
            var shown = Command.Run(ObjectBuffer.Execute, form =>
            {
                if (form is FormLookup)
                    ((FormLookup)form).KeyValue = "BUFF";
                form.DialogResult = DialogResult.OK;
                return true;
            });

            Assert.DoesNotContain(shown, s => s.StartsWith("MessageBox"));
            MTproMacro mac = null;
            Assert.Empty(Dialogs.Closing(() => mac = new MTproMacroList(true, true, false).Single()));
            // Six faces, six panels of the element (Ks 99), with no face hatch left in the drawing.
            var panels = mac.NodeData.GetElements().OfType<CuboidNode>().ToList();
            Assert.Equal(6, panels.Count);
            Assert.All(panels, p => Assert.Equal("BUFF", p.Elem.Value));
            Assert.All(panels, p => Assert.Equal(99, p.Ks.Value));
            // Each drawn as a body of the element's thickness (19), beside the picked body.
            Assert.All(panels, p => Assert.Equal(19, p.T.Value));
            Assert.Equal(7, Host.Entities.Count(e => e.type == MegaType.MT_OBJ3D));
            Assert.DoesNotContain(Host.Entities, e => e is CMegaCrossHatch);
        }

        [Fact]
        public void MOZCAD_FindsTheTJoint_AndLaysOutTheChosenDowel()
        {
            Dowel();
            Host.Reset();
            TJoint();
            string filter = null;
            var shown = Command.Run(MegaCadJoints.Execute, form =>
            {
                filter = ((FormLookup)form).Filter;
                ((FormLookup)form).KeyValue = "TDOWEL";
                form.DialogResult = DialogResult.OK;
                return true;
            });

            // The joint is found: the dowels and connectors are offered, and the chosen dowel is
            // laid out with no error (its holes are drawn only with the drilling licence, absent here).
            Assert.Equal(new[] { "FormLookup" }, shown.Select(s => s.Split(':')[0]));
            Assert.Contains("MAT_DRILL=2 OR MAT_DRILL=1 OR MAT_W_UN='CON'", filter);
        }

        [Fact]
        public void MOZCAD_WithDowelMacrosOn_PlacesTheDowelsMacro()
        {
            // The dowel's macro: a 10 x 10 square, saved in the macro folder.
            Dowel("TDOWEL.mac");
            Host.Reset();
            var line = new CMegaPolyLine { ppt = new[] { new CPolyPt(0, 0, 0), new CPolyPt(0, 10, 0), new CPolyPt(0, 10, 10), new CPolyPt(0, 0, 0) } };
            line.CreateEntity();
            Megacad.Call.SaveToMac(new CMegaMacro(System.IO.Path.Combine(Global.Params.MacPath, "TDOWEL.mac")), new CPoint3D(), new[] { line.id }, SaveToFlags.CreatePath);
            line.Delete();
            TJoint();
            List<string> shown;
            Global.SettingsMTpro.InsertMacDowels = true;
            try
            {
                shown = Command.Run(MegaCadJoints.Execute, form =>
                {
                    ((FormLookup)form).KeyValue = "TDOWEL";
                    form.DialogResult = DialogResult.OK;
                    return true;
                });
            }
            finally
            {
                Global.SettingsMTpro.InsertMacDowels = false;
                Dowel();
            }

            // The boards belong to no position, and the dowel's macro is placed all the same (exploded:
            // its square).
            Assert.Equal(new[] { "FormLookup" }, shown.Select(s => s.Split(':')[0]));
            Assert.Contains(Host.Entities, e => e is CMegaPolyLine);
        }

        /// <summary>A 600 x 400 x 18 board, and a second one standing on its middle (turned about X); both picked.</summary>
        private static void TJoint()
        {
            var bottom = Obj3D.CreateCuboid(600, 400, 18, new CMat44());
            bottom.CreateEntity();
            CMat44 ecs = new CMat44();
            ecs.RotateAxisX(System.Math.PI / 2);
            ecs.Move(0, 0, 209);
            var upright = Obj3D.CreateCuboid(600, 400, 18, ecs);
            upright.CreateEntity();
            Host.Picks("entity " + bottom.id, "entity " + upright.id, "cancel");
        }

        /// <summary>The dowel TDOWEL: 8 mm, 12 deep in the first board and 20 in the second; mac its macro file.</summary>
        private static void Dowel(string mac = "")
        {
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_ID, MAT_DRILL, MAT_FACT, MAT_REST, MAT_MAC) VALUES (@p0, @p0, @p1, @p2, 1, 0, @p3) MATCHING (MAT_KEY)", "TDOWEL", 9202, (int)DrillTypes.Dowel, mac);
            Host.Sql("UPDATE OR INSERT INTO MATHOLES (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE, MH_DIA, MH_DOUBLE1, MH_DOUBLE2, MH_INT1) VALUES (@p0, 1, 1, @p1, @p2, @p3, 0) MATCHING (MH_MAT_KEY, MH_HOLE_ID, MH_HOLE_TYPE)", "TDOWEL", 8, 12, 20);
            Global.MatObjectCache.Remove("TDOWEL");
        }

        /// <summary>
        /// HW's automatic run (connectors only, the dowel TDOWEL) on a cabinet of a side (Ks 4, at y
        /// -18..0) and a bottom (Ks 1) against the side's face; returns the dialogs shown.
        /// </summary>
        private static List<string> ConnectedCabinet()
        {
            Dowel();
            Host.Reset();
            var pos = new PositionNode("J1", 600, 560, 720);
            var side = new CuboidNode("Side");
            side.Ks.Value = 4;
            side.Type = ElementTypes.SideLeft;
            side.L.Value = 720;
            side.W.Value = 560;
            side.T.Value = 18;
            pos.Nodes.Add(side, false);
            var bottom = new CuboidNode("Bottom");
            bottom.Ks.Value = 1;
            bottom.Type = ElementTypes.Bottom;
            bottom.L.Value = 560;
            bottom.W.Value = 542;
            bottom.T.Value = 18;
            bottom.Y.Value = -18;
            pos.Nodes.Add(bottom, false);
            Assert.Empty(Dialogs.Closing(() => Assert.NotNull(MTproMacro.Create(pos, new MTproBasicInfo("J1") { Width = 600, Depth = 560, Height = 720 }, new CPoint3D()))));
            Host.Picks("entity " + Host.Entities.First(e => e.type == MegaType.MT_OBJ3D).id);
            int wizard = 0;

            return Command.Run(HolesWizardFunc.HolesWizard, form =>
            {
                if (form is FormHolesWizardAuto)
                {
                    // Connectors only.
                    var auto = (FormHolesWizardAuto)form;
                    foreach (var box in new[] { auto.cBoxShelveHoles, auto.cBoxHinges, auto.cBoxConnHinSh, auto.cBoxHandles, auto.cBoxSilencer, auto.cBoxLegs })
                        box.Checked = false;
                    auto.cBoxConnectors.Checked = true;
                    form.DialogResult = DialogResult.OK;
                }
                else if (wizard++ == 0)
                {
                    // The connector's dowel.
                    ((FormHolesWizard)form).Settings.ConnConnector.Mat.Value = "TDOWEL";
                    Answer.Press(form, "Auto");
                }
                else
                    form.DialogResult = DialogResult.Cancel;
                return true;
            });
        }

        /// <summary>The stored cabinet and its one connector.</summary>
        private static MTconnConnector StoredConnector(out MTproMacro mac)
        {
            MTproMacro stored = null;
            Assert.Empty(Dialogs.Closing(() => stored = new MTproMacroList(true, true, false).Single()));
            mac = stored;
            return Assert.IsType<MTconnConnector>(stored.NodeData.Filter<MTconnConnector>(n => true).Single());
        }

        [Fact]
        public void HW_AutoAddsADowelConnectorAtTheSideAndBottomJoint()
        {
            var shown = ConnectedCabinet();

            Assert.Equal(new[] { "FormHolesWizard", "FormHolesWizardAuto", "FormHolesWizard" }, shown.Select(s => s.Split(':')[0]));
            var conn = StoredConnector(out _);
            Assert.Equal("TDOWEL", conn.Mat.Value);
            // ConnectorSides.SetDefaults gives a left side and a bottom the side "true" (Mir 1).
            Assert.Equal(1d, System.Convert.ToDouble(conn.Parameters["Mir"].Value));
        }

        [Fact]
        public void JointKey_OfBoardsOfTwoCabinetsWithTheSameEid_IsTheSameInBothOrders()
        {
            Host.Reset();
            ElementNode a = null, b = null;
            Assert.Empty(Dialogs.Closing(() =>
            {
                a = MachiningCommandTests.Cabinet("P1").NodeData.GetElements().Single();
                b = MachiningCommandTests.Cabinet("P2").NodeData.GetElements().Single();
            }));

            Assert.Equal(a.Eid, b.Eid);
            Assert.Equal(JointNode.MakeKey(a, b), JointNode.MakeKey(b, a));
        }

        [Fact]
        public void JointData_OfAnInactiveHiddenPanelWithoutABody_LeavesThePanelAsItWas()
        {
            // A panel of no width has no body, so it gives no surface.
            var panel = new CuboidNode("Panel");
            panel.L.Value = 600;
            panel.W.Value = 0;
            panel.T.Value = 18;
            panel.Act.Value = 0;
            panel.Vis.Value = 0;
            var elems = new List<ElementNode>();
            var adfs = new List<CAdf>();

            JointNode.PrepareJointData(null, new List<ElementNode> { panel }, elems, adfs);

            Assert.Empty(adfs);
            Assert.False(panel.Act.ValueBool);
            Assert.False(panel.Vis.ValueBool);
            Assert.Equal(18, panel.T.Value);
        }

        [Fact]
        public void MDH_ShiftsThePickedConnectorHole()
        {
            ConnectedCabinet();
            var conn = StoredConnector(out MTproMacro mac);
            // The connector's second hole in the cabinet, as the drilling module draws it (which needs
            // its licence, absent here): a body carrying the connector's eid and the hole's index.
            var hole = Obj3D.CreateCylinder(12, 4, new CMat44());
            hole.appl.id = 1;
            hole.appl.SetEid(conn.Eid, 1);
            hole.appl.L2 = 1;
            hole.CreateAndDispose(Macro3D.FindLastId(mac.id));
            Host.Picks("select " + hole.id, "cancel");

            var shown = Command.Run(Holes.MoveDeleteHoles, form =>
            {
                Answer.Boxes(form)[0].Text = "5";
                form.DialogResult = DialogResult.OK;
                return true;
            });

            Assert.Equal(new[] { "FormMoveDeleteHoles" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal("2:5", StoredConnector(out _).Parameters["HC"].StringValue);
        }
    }
}
