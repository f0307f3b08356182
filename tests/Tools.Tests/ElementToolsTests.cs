/*
 * Builds the shared cabinet used by all the tool tests and tests the element tools. Cabinet resets
 * the host and upserts the TMAT, TABS and TSIDE rows. Position then builds a board the way the
 * add-element command builds it and returns the newest body. Each test queues its picks, runs a
 * tool through Command.Run, and answers forms through a callback. The callback sees every form
 * shown, and most tests answer only the first and return false for later ones. Stored results are
 * read back through EInfo on the entity's attr.iID, which stays 0 on a body no tool has touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using Xunit;

namespace Tools.Tests
{
    /// <summary>The tools that change the elements of a cabinet: ASSEL, ASSPOS, CO, EMAT, HATCHCOL.</summary>
    [Collection("MTpro")]
    public class ElementToolsTests
    {
        /// <summary>
        /// Takes the MTpro collection fixture so xUnit supplies it; each test resets the drawing
        /// itself.
        /// </summary>
        public ElementToolsTests(MTproStart start)
        {
        }

        /// <summary>
        /// A new drawing with one cabinet: a new position holding one 720 x 560 x 19 board of
        /// element TSIDE (material TMAT, front edge TABS), built as the add-element command builds
        /// it. Returns the board's body.
        /// </summary>
        public static CMegaEntity Cabinet()
        {
            Host.Reset();
            // The UPDATE OR INSERT ... MATCHING form keeps the rows single when Cabinet runs again
            // in a later test.
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_ROT, MAT_ID, MAT_FACT, MAT_REST) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 0) MATCHING (MAT_KEY)", "TMAT", "Board", 19, 0, 9101);
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_COL2, MAT_ID, MAT_FACT, MAT_REST) VALUES (@p0, @p1, @p2, @p3, @p4, 1, 0) MATCHING (MAT_KEY)", "TABS", "Edge", 2, 0x00FF00, 9102);
            // TSIDE uses TMAT at 19 and a front edge TABS at 2. EL_DIRLINE 1 is what the
            // grain-line tests rely on.
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_MAT1_KEY, EL_MAT1_THK, EL_EF_MAT, EL_EF_THK, EL_DIRLINE) VALUES (@p0, @p1, @p2, 19, @p3, 2, 1) MATCHING (EL_KEY)", "TSIDE", "Side", "TMAT", "TABS");
            return Position(0);
        }

        /// <summary>One more position with that board, placed at (x, 0, 0) (the host asks for its point).</summary>
        public static CMegaEntity Position(double x)
        {
            // The point must be queued before the command asks for the insertion point.
            Host.Picks("point " + x + " 0 0");
            // AutoThk is off so the given thickness of 19 is kept.
            var props = new FormAddElementProperties { Name = "Side", ElemKey = "TSIDE", ElementType = FormAddElementElements.Cuboid, Length = 720, Width = 560, Thick = 19, AutoThk = false };
            Assert.Empty(Command.Run(() => AddElementFunc.CreateNewPosition(AddElementFunc.CreateCuboid(props, "Side", 1, null), props)));
            // The last body is the newest one, so a second Position call returns its own board
            // rather than the first.
            return Host.Entities.Last(e => e.type == MegaType.MT_OBJ3D);
        }

        [Fact]
        public void ASSPOS_MovesTheSelectedBoardToTheEnteredPosition()
        {
            CMegaEntity board = Cabinet();
            Host.Picks("select " + board.id);
            int shown = 0;

            var forms = Command.Run(ElvoRix.Tools.AssignPosition, form =>
            {
                // Only the first form is answered; later forms get false from the callback.
                if (shown++ > 0) return false;
                // The first text box takes the position key.
                Answer.Boxes(form)[0].Text = "P9";
                Answer.Press(form, "OK");
                return true;
            });

            // The position form and one more form are expected.
            Assert.Equal(2, forms.Count);
            // The entity is read again by id so the info id the tool stored is the one used.
            Assert.Equal("P9", new EInfo(CMegaEntity.GetEntity(board.id).attr.iID).PosKey);
        }

        [Fact]
        public void HATCHCOL_ColoursTheHatchesByTheirMaterialHatch()
        {
            Host.Reset();
            // The colour includes an alpha byte, so it exceeds int.MaxValue and needs an unchecked
            // cast.
            Host.Sql("UPDATE OR INSERT INTO MATERIALHATCH (MHA_NAME, MHA_HATCH_COL) VALUES (@p0, @p1) MATCHING (MHA_NAME)", "TOAK", unchecked((int)0xFF336699));
            var hatch = new CMegaCrossHatch { nam = "_SOLID_", ppt = new[] { new CPolyPt(0, 0, 0), new CPolyPt(0, 10, 0), new CPolyPt(0, 10, 10) } };
            // The MAT_KENN entry is what links the hatch to the MATERIALHATCH row.
            hatch.attr.iID = Megacad.Call.StoreInfo(new CEntInfo { astr = new[] { "MAT_KENN=TOAK" } });
            hatch.CreateEntity();

            Assert.Empty(Command.Run(ElvoRix.Tools.HatchColor));

            // The hatch's ARGB must equal the stored value exactly, alpha included.
            Assert.Equal(unchecked((int)0xFF336699), CMegaEntity.GetEntity(hatch.id).attr.rgb.ToArgb());
        }

        /// <summary>
        /// Runs the command while its material lookup opens on this material, as a lookup opened
        /// from a field holding that key does.
        /// </summary>
        public static List<string> RunWithLookupOn(string matKey, Action command)
        {
            // Value2 is shared static state. The finally block clears it even when the command
            // throws, so a later lookup does not open on this key.
            CellValue2.Value2 = matKey;
            try
            {
                return Command.Run(command);
            }
            finally
            {
                CellValue2.Value2 = null;
            }
        }

        [Fact]
        public void EMAT_AppliesTheMaterialChosenInTheLookup_ToThePickedBoard()
        {
            CMegaEntity board = Cabinet();
            // The lookup lists the materials of the levels its settings check (1 to 3).
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_ID, MAT_FACT, MAT_REST, MAT_LEVEL1) VALUES (@p0, @p1, @p2, @p3, 1, 0, 1) MATCHING (MAT_KEY)", "TMAT2", "Board 2", 19, 9103);
            Host.Picks("select " + board.id);

            Assert.Empty(RunWithLookupOn("TMAT2", ElvoRix.Tools.EditMaterial));

            // The board's old material is shown while it is checked; the chosen one is stored.
            Assert.Contains("Tooltip Side: TMAT", Host.Log);
            var info = new EInfo(CMegaEntity.GetEntity(board.id).attr.iID);
            // The key comes from the lookup, and the thickness of 19 comes from the TMAT2 row.
            Assert.Equal("TMAT2", info.Mat1key);
            Assert.Equal(19, info.Mat1thk);
        }

        [Fact]
        public void CO_RebuildsThePickedBodyAlongTheUcs_AsTheLookupsElement()
        {
            Host.Reset();
            // The body is built along the world axes; the UCS is then turned 90° about Z, so the
            // rebuilt body's axes must follow it.
            var body = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44());
            body.CreateEntity();
            CMat44 ucs = new CMat44();
            ucs.RotateAxisZ(System.Math.PI / 2);
            Megacad.Call.SetUcs(ucs);
            Host.Picks("entity " + body.id);

            var forms = Command.Run(ElvoRix.Tools.ChangeObjectOrientation, form =>
            {
                ((FormLookup)form).KeyValue = "TSIDE";
                // Confirms the lookup with TSIDE as the chosen element.
                form.DialogResult = DialogResult.OK;
                return true;
            });

            // The body is replaced by one of the element at its own size (100 x 200 x 19), its ecs along the UCS axes.
            Assert.Equal(new[] { "FormLookup" }, forms.Select(f => f.Split(':')[0]));
            // The picked body is gone, so the rebuilt body is a new entity.
            Assert.Null(CMegaEntity.GetEntity(body.id));
            var made = (CMegaObj3D)Host.Entities.Single(e => e.type == MegaType.MT_OBJ3D);
            Assert.Equal("TSIDE", new EInfo(made.attr.iID).ElemKey);
            // Turning the X axis by 90° about Z gives (0, 1, 0). Rounding to 6 places removes the
            // floating error from π/2.
            Assert.Equal(new[] { 0.0, 1, 0 }, new[] { made.ecs.VectorX.x, made.ecs.VectorX.y, made.ecs.VectorX.z }.Select(v => System.Math.Round(v, 6)));
            CBox3D box = made.GetBodyBox();
            // The body box keeps the picked body's 100 x 200 x 19 rather than the element's own
            // size.
            Assert.Equal(new[] { 100.0, 200, 19 }, new[] { box.UpperRight.x - box.LowerLeft.x, box.UpperRight.y - box.LowerLeft.y, box.UpperRight.z - box.LowerLeft.z }.Select(v => System.Math.Round(v, 6)));
        }

        [Fact]
        public void ASSEL_AssignsThePickedElementToTheSelectedBody()
        {
            Host.Reset();
            var body = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44());
            body.CreateEntity();
            Host.Picks("select " + body.id);
            int shown = 0;

            var forms = Command.Run(ElvoRix.Tools.AssignElem, form =>
            {
                var lookup = (FormLookup)form;
                // The first lookup chooses TSIDE and the second is cancelled, which ends the tool.
                if (shown++ == 0)
                {
                    lookup.KeyValue = "TSIDE";
                    lookup.DialogResult = DialogResult.OK;
                }
                else
                    lookup.DialogResult = DialogResult.Cancel;
                return true;
            });

            Assert.Equal(new[] { "FormLookup", "FormLookup" }, forms.Select(f => f.Split(':')[0]));
            var info = new EInfo(CMegaEntity.GetEntity(body.id).attr.iID);
            Assert.Equal("TSIDE", info.ElemKey);
            // Mat1key is filled from the element's material, not from the body.
            Assert.Equal("TMAT", info.Mat1key);
        }

        [Fact]
        public void ASSEL_CancelledLookup_AsksForNoBodies_CO_CancelledPick_OpensNoLookup()
        {
            Host.Reset();
            var body = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44());
            body.CreateEntity();

            // The lookup is shown and left unanswered. The log then holds no pick entry, so the
            // tool stopped before asking for bodies.
            Assert.Equal(new[] { "FormLookup" }, Command.Run(ElvoRix.Tools.AssignElem).Select(f => f.Split(':')[0]));
            Assert.DoesNotContain(Host.Log, l => l.StartsWith("pick"));

            // No pick is queued, so the pick is cancelled and no form opens.
            Assert.Empty(Command.Run(ElvoRix.Tools.ChangeObjectOrientation));
            // iID 0 means no info was stored on the body.
            Assert.Equal(0, CMegaEntity.GetEntity(body.id).attr.iID);
        }

        [Fact]
        public void ASSPOS_LeavesABodyOfNoElement_HATCHCOL_StopsAtAnUnknownMaterialHatch()
        {
            Host.Reset();
            var body = Megacad.Call.CreateCuboid(100, 200, 19, new CMat44());
            body.CreateEntity();
            Host.Picks("select " + body.id);
            int shown = 0;
            Command.Run(ElvoRix.Tools.AssignPosition, form =>
            {
                if (shown++ > 0) return false;
                // Presses OK without entering a key on a body that has no element.
                Answer.Press(form, "OK");
                return true;
            });
            Assert.Equal(0, CMegaEntity.GetEntity(body.id).attr.iID);

            var hatch = new CMegaCrossHatch { nam = "_SOLID_", ppt = new[] { new CPolyPt(0, 0, 0), new CPolyPt(0, 10, 0), new CPolyPt(0, 10, 10) } };
            hatch.attr.rgb = System.Drawing.Color.Blue;
            // No MATERIALHATCH row has this name, so the hatch must keep its blue.
            hatch.attr.iID = Megacad.Call.StoreInfo(new CEntInfo { astr = new[] { "MAT_KENN=NO-SUCH-HATCH" } });
            hatch.CreateEntity();
            Assert.Empty(Command.Run(ElvoRix.Tools.HatchColor));
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), CMegaEntity.GetEntity(hatch.id).attr.rgb.ToArgb());
        }
    }
}
