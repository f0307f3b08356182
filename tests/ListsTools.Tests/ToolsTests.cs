/*
 * Tests the drawing commands of Tools, EllipseToArcs and Distance against the scripted CAD host.
 * Each test empties the drawing with Host.Reset, sometimes scripting the first picks, builds the
 * entities it needs, and runs one command through Command.Run. It then checks the drawing's
 * entities, the toolbar attributes, the UCS or the dialogs that opened. Command.Run returns what
 * it saw open, so Assert.Empty means the command opened no dialog or message box. Picks are
 * answered in the order given, and the "MTpro" collection keeps these tests from running in
 * parallel on the shared host.
 */
using System;
using System.Drawing;
using System.Linq;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The drawing tools of ElvoRix.Tools: BW, SETATTR, XHATCH, VIEW2UCS, GAB, XX, DIR_DEL; ELL2ARCS, DIST.</summary>
    [Collection("MTpro")]
    public class ToolsTests
    {
        /// <summary>
        /// Only asking for the MTproStart collection fixture is needed; xUnit creates it before the
        /// first test of the collection.
        /// </summary>
        public ToolsTests(MTproStart start)
        {
        }

        /// <summary>
        /// Colour is set before CreateEntity so the entity is created with it; callers keep only
        /// the id.
        /// </summary>
        private static CMegaLine Line(Color colour)
        {
            var line = new CMegaLine(0, 0, 100, 0);
            line.attr.rgb = colour;
            line.CreateEntity();
            return line;
        }

        [Fact]
        public void BW_TurnsBlackEntitiesWhite()
        {
            Host.Reset();
            // The red line is the control: BW must turn only the black one white.
            uint black = Line(Color.FromArgb(255, Color.Black)).id, red = Line(Color.FromArgb(255, Color.Red)).id;

            Assert.Empty(Command.Run(Tools.ConvertBlackWhite));

            // ToArgb compares the colour value alone, since Color equality also compares whether a
            // colour is named.
            Assert.Equal(Color.FromArgb(255, Color.White).ToArgb(), CMegaEntity.GetEntity(black).attr.rgb.ToArgb());
            Assert.Equal(Color.FromArgb(255, Color.Red).ToArgb(), CMegaEntity.GetEntity(red).attr.rgb.ToArgb());
        }

        [Fact]
        public void SETATTR_SetsTheToolbarLayer_AndXHATCH_HatchesThePickedAreaOnIt()
        {
            // The area pick gives the four corners of a 100 x 50 rectangle, which become the
            // hatch's four boundary points checked below.
            Host.Reset("area 0 0 100 0 100 50 0 50");
            Assert.Empty(Command.Run(() => Tools.SetAttribToolbar("SETATTR L=5")));
            CMegaAttributes attr = Megacad.Call.GetAttributesToolbar(0);
            Assert.Equal(5, attr.lay);
            // Only the bit of value 2 of iID is checked; its other bits are left as they are.
            Assert.Equal(2, attr.iID & 2);

            // SETATTR must run first: the hatch takes layer 5 from the toolbar, and "ANSI31,2,90"
            // gives factor 2 and 90 degrees, read back as π/2 radians.
            Assert.Empty(Command.Run(() => Tools.CreateHatch("XHATCH ANSI31,2,90")));

            CMegaCrossHatch hatch = Host.Entities.OfType<CMegaCrossHatch>().Single();
            Assert.Equal("ANSI31", hatch.nam);
            Assert.Equal(2.0, hatch.fac);
            Assert.Equal(Math.PI / 2, hatch.phi, 6);
            Assert.Equal(4, hatch.ppt.Length);
            Assert.Equal(5, hatch.attr.lay);
        }

        [Fact]
        public void SETATTR_WrongArgument_IsRefused_AndXHATCH_CancelledArea_DrawsNothing()
        {
            // No picks are scripted, so every pick in this test is answered as cancel.
            Host.Reset();
            CMegaAttributes before = Megacad.Call.GetAttributesToolbar(0);

            // The refused argument shows as a message box, and iID is compared with its earlier
            // value to show the toolbar kept its state.
            Assert.Equal(new[] { "MessageBox: Wrrong argument: SETATTR Q=1" }, Command.Run(() => Tools.SetAttribToolbar("SETATTR Q=1")));
            Assert.Equal(before.iID, Megacad.Call.GetAttributesToolbar(0).iID);

            // The area pick is cancelled, so XHATCH must draw nothing.
            Assert.Empty(Command.Run(() => Tools.CreateHatch("XHATCH ANSI31")));
            Assert.Empty(Host.Entities.OfType<CMegaCrossHatch>());
        }

        [Fact]
        public void VIEW2UCS_SetsTheUcsToTheView()
        {
            Host.Reset();
            // The host's projection object is changed in place: view X along world X, view Y along
            // world Z.
            var proj = (CProjPara)Host.Field("sm_projPara");
            proj.Xvec = new CVector3D(1, 0, 0);
            proj.Yvec = new CVector3D(0, 0, 1);

            Assert.Empty(Command.Run(Tools.View2Ucs));

            CMat44 ucs = Megacad.Call.GetUcs();
            // The UCS Z axis is X × Y = (1,0,0) × (0,0,1) = (0,-1,0).
            Assert.Equal(new[] { 1.0, 0, 0, 0, 0, 1, 0, -1, 0 },
                new[] { ucs.VectorX.x, ucs.VectorX.y, ucs.VectorX.z, ucs.VectorY.x, ucs.VectorY.y, ucs.VectorY.z, ucs.VectorZ.x, ucs.VectorZ.y, ucs.VectorZ.z });
        }
    
        /// <summary>
        /// A new drawing with one cabinet: a new position holding one 720 x 560 x 19 board, built
        /// as the add-element command builds it, of element SIDE. Returns the id of the board's body.
        /// </summary>
        public static uint Cabinet()
        {
            // The new position is placed at the origin (the host asks for its point).
            Host.Reset("point 0 0 0");
            // The board's element: a row of the element table (its key alone).
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC) VALUES (@p0, @p1) MATCHING (EL_KEY)", "SIDE", "Side");
            var props = new FormAddElementProperties { Name = "Side", ElemKey = "SIDE", ElementType = FormAddElementElements.Cuboid, Length = 720, Width = 560, Thick = 19, AutoThk = false };
            Assert.Empty(Command.Run(() => AddElementFunc.CreateNewPosition(AddElementFunc.CreateCuboid(props, "Side", 1, null), props)));
            // Single fails unless the position drew exactly one body.
            return Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D).id;
        }

        [Fact]
        public void GAB_ShowsThenHidesThePositionOutline()
        {
            uint board = Cabinet();
            // One pick of the board for each of the two GAB runs.
            Host.Picks("entity " + board, "entity " + board);

            Assert.Empty(Command.Run(Tools.ShowHideGabarid));
            // Twelve lines, the edges of a box outline; the second run must remove all of them.
            Assert.Equal(12, Host.Entities.Count(e => e.type == MegaType.MT_LINE));
            Assert.True(new MTproMacroList(true, true, false).Single().BasicInfo.DrawGabarit);

            Assert.Empty(Command.Run(Tools.ShowHideGabarid));
            Assert.Empty(Host.Entities.Where(e => e.type == MegaType.MT_LINE));
            Assert.False(new MTproMacroList(true, true, false).Single().BasicInfo.DrawGabarit);
        }

        [Fact]
        public void XX_MovesTheSelectedBodies_AndSavesTheFileAgain()
        {
            uint board = Cabinet();
            // An empty file is made the current drawing; the test expects XX to delete it and log
            // a MacSave command naming it.
            string file = System.IO.Path.GetFullPath("xx.mcd");
            System.IO.File.WriteAllText(file, "");
            Host.SetField("sm_currentFile", file);
            Host.Picks("select " + board);
            double x = CMegaEntity.GetEntity(board).ecs.Origin.x;

            Assert.Empty(Command.Run(Tools.MoveObjects));

            // The body's origin moves by 1.40 along X, compared to six decimals.
            Assert.Equal(x + 1.40, CMegaEntity.GetEntity(board).ecs.Origin.x, 6);
            Assert.False(System.IO.File.Exists(file));
            Assert.Contains("MegaCMD MacSave \"" + file + "\"", Host.Log);
        }
    
        [Fact]
        public void ELL2ARCS_ReplacesThePickedCircleByTwoHalfArcs()
        {
            Host.Reset();
            var circle = new CMegaCircle(new CPoint2D(10, 20), 50);
            circle.CreateEntity();
            Host.Picks("entity " + circle.id);

            Assert.Empty(Command.Run(EllipseToArcs.ClickEllipse));

            Assert.Empty(Host.Entities.OfType<CMegaCircle>());
            var arcs = Host.Entities.OfType<CMegaCircleArc>().ToList();
            // The two halves run 0 to π and π to 0, in drawing order, on the circle's own centre
            // and radius.
            Assert.Equal(new[] { 0, Math.PI, Math.PI, 0 }, arcs.SelectMany(a => new[] { a.a1, a.a2 }));
            Assert.All(arcs, a => Assert.Equal(new[] { 10.0, 20, 50 }, new[] { a.pntCenter.x, a.pntCenter.y, a.rd }));
        }
    
        [Fact]
        public void ELL2ARCS_ReplacesThePickedEllipseByTheTypedNumberOfArcsPerQuarter()
        {
            Host.Reset();
            var ellipse = new CMegaEllipse { pntCenter = new CPoint2D(10, 20), ra = 50, rb = 30 };
            ellipse.CreateEntity();
            // "input 2" answers the prompt for arcs per quarter: 2 × 4 quarters gives the 8 arcs
            // checked below.
            Host.Picks("entity " + ellipse.id, "input 2");

            Assert.Empty(Command.Run(EllipseToArcs.ClickEllipse));

            Assert.Empty(Host.Entities.OfType<CMegaEllipse>());
            var arcs = Host.Entities.OfType<CMegaCircleArc>().ToList();
            Assert.Equal(8, arcs.Count);
            // Each arc starts on the ellipse.
            Assert.All(arcs, a => Assert.Equal(1, System.Math.Pow((a.pntCenter.x + a.rd * System.Math.Cos(a.a1) - 10) / 50, 2) + System.Math.Pow((a.pntCenter.y + a.rd * System.Math.Sin(a.a1) - 20) / 30, 2), 6));
        }

        [Fact]
        public void ELL2ARCS_TheHalfArcsKeepTheCirclesLayerColourAndStyle()
        {
            Host.Reset();
            var circle = new CMegaCircle(new CPoint2D(10, 20), 50);
            // Attributes are set before CreateEntity so the circle is created with them.
            circle.attr.lay = 7;
            circle.attr.stl = 2;
            circle.attr.rgb = Color.FromArgb(255, 200, 30, 40);
            circle.CreateEntity();
            Host.Picks("entity " + circle.id);

            Assert.Empty(Command.Run(EllipseToArcs.ClickEllipse));

            var arcs = Host.Entities.OfType<CMegaCircleArc>().ToList();
            Assert.Equal(2, arcs.Count);
            Assert.All(arcs, a => Assert.Equal(new[] { 7, 2, Color.FromArgb(255, 200, 30, 40).ToArgb() }, new[] { a.attr.lay, a.attr.stl, a.attr.rgb.ToArgb() }));
        }
    
        [Fact]
        public void DIR_DEL_DeletesTheGrainLinesOnly()
        {
            Host.Reset();
            var grain = new CMegaLine(-35, 0, 35, 0);
            // The test relies on these appl values marking the line as a grain line; the plain
            // line gets none and must survive.
            grain.appl.id = 1;
            grain.appl.L2 = 1000042u;
            grain.CreateEntity();
            uint plain = Line(Color.FromArgb(255, Color.Black)).id;

            Assert.Empty(Command.Run(Tools.DeleteDirLines));

            Assert.Equal(new[] { plain }, Host.Entities.OfType<CMegaLine>().Select(l => l.id));
        }
    
        [Fact]
        public void DIST_ShowsTheDistanceOfTwoPickedPoints()
        {
            // The points differ by 30, 40 and 0, so the distance is √(900 + 1600) = 50.
            Host.Reset("point 10 10 5", "point 40 50 5");
            string[] values = null;

            var shown = Command.Run(Distance.DistanceFunc, f =>
            {
                // Reads every text box of the dialog in control order, then returns false so the
                // dialog is cancelled.
                values = Answer.Controls(f).OfType<System.Windows.Forms.TextBox>().Select(t => t.Text).ToArray();
                return false;
            });

            // Split keeps only the form's type name and drops its title.
            Assert.Equal(new[] { "FormDistance" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { "30", "40", "0", "50" }, values);
        }
    }
}
