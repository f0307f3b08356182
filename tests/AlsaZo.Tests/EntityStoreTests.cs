/*
 * Tests drive the CMegaInterface API and the entity methods against the drawing held in Module1,
 * which is reset before each test. Interactive picks (points, clicked entities, selections) come
 * from a temporary script file whose path is set on Module1.PicksFile. Each test builds entities,
 * then asserts on what reading them back, looping over them or deleting them returns. Dispose
 * clears PicksFile before deleting the file, so no later test reads this test's script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlsaZo;
using Xunit;

namespace AlsaZo.Tests
{
    /// <summary>
    /// Entities through the API over the host stand-in's drawing.
    /// </summary>
    public class EntityStoreTests : IDisposable
    {
        private readonly CMegaInterface iMega = new CMegaInterface(new CMegaEnvironment(1, 1));
        /// <summary>
        /// Path.GetTempFileName creates an empty file, so a test that never calls Script starts
        /// with no picks at all.
        /// </summary>
        private readonly string picks = Path.GetTempFileName();

        public EntityStoreTests()
        {
            // xUnit builds a new instance for every test, so each test starts from a freshly reset
            // drawing; entity ids then count from 1, which EntityLoopFiltersAndBreaks relies on
            // when it fetches the circle as id 2.
            Module1.ResetDrawing();
            Module1.PicksFile = picks;
        }

        public void Dispose()
        {
            Module1.PicksFile = null;
            File.Delete(picks);
        }

        private void Script(params string[] lines)
        {
            File.WriteAllLines(picks, lines);
            // The reset also drops everything the test created so far, so the macro placed from
            // the first script is gone before the later loops run.
            Module1.ResetDrawing();
        }

        [Fact]
        public void CreateReadChangeDelete()
        {
            // A 3-4-5 triangle: the line from (0,0) to (3,4) has length 5.
            CMegaLine line = new CMegaLine(0, 0, 3, 4);
            Assert.True(line.CreateEntity());
            uint id = line.id;
            Assert.NotEqual(0u, id);

            CMegaLine back = (CMegaLine)CMegaEntity.GetEntity(id);
            // GetEntity hands back a new object, so edits to it leave the drawing alone until
            // ExChangeEntity writes them back, as the check on the unchanged end x of 3 shows.
            Assert.NotSame(line, back);
            Assert.Equal(5.0, back.GetLength());

            back.pntEnd.x = 6;
            back.pntEnd.y = 8;
            Assert.Equal(3.0, ((CMegaLine)CMegaEntity.GetEntity(id)).pntEnd.x);
            CMat44 moved = new CMat44();
            moved.SetTranslation(1, 2, 3);
            back.ecs = moved;
            Assert.True(back.ExChangeEntity());
            CMegaLine changed = (CMegaLine)CMegaEntity.GetEntity(id);
            // After the exchange the end is (6,8), so the length from (0,0) is 10.
            Assert.Equal(10.0, changed.GetLength());
            Assert.Equal(new CPoint3D(1, 2, 3), changed.ecs.Origin);
            // The stored entity carries the translation as its origin, while the caller's ecs is
            // expected to read as identity afterwards.
            Assert.True(back.ecs.IsIdentity());

            CMegaAttributes attr = new CMegaAttributes { lay = 7 };
            Assert.True(changed.ExChangeAttribs(attr));
            Assert.Equal(7, CMegaEntity.GetEntity(id).attr.lay);

            Assert.Equal(id, CMegaEntity.GetEntityByPid(CMegaEntity.GetEntityPid(id)).id);
            Assert.True(changed.Delete());
            // Delete clears the caller's id, and deleting by an id that no longer exists returns
            // false.
            Assert.Equal(0u, changed.id);
            Assert.Null(CMegaEntity.GetEntity(id));
            Assert.False(new CMegaLine { id = id }.Delete());
        }

        [Fact]
        public void EntityLoopFiltersAndBreaks()
        {
            new CMegaLine(0, 0, 1, 0).CreateEntity();
            new CMegaCircle(new CPoint2D(), 2).CreateEntity();
            new CMegaLine(0, 0, 2, 0).CreateEntity();
            new CMegaLine(0, 0, 3, 0).CreateEntity();

            List<double> seen = new List<double>();
            // The MTF_LINE filter skips the circle, and breaking on the second call means the
            // third line (length 3) is never seen.
            iMega.EntityLoop(MegaTypeFlags.MTF_LINE, (ent, o) =>
            {
                seen.Add(ent.GetLength());
                return seen.Count == 2 ? CB_Return.BreakLoop : CB_Return.ContinueLoop;
            });
            Assert.Equal(new[] { 1.0, 2.0 }, seen.ToArray());

            // A changed entity is written back when the callback says so.
            iMega.EntityLoop(MegaTypeFlags.MTF_CIRCLE, (ent, o) => { ((CMegaCircle)ent).rd = 5; return CB_Return.CallSaveCount; }, null);
            // The circle was created second after the reset, so its id is 2.
            Assert.Equal(5.0, ((CMegaCircle)CMegaEntity.GetEntity(2)).rd);
        }

        [Fact]
        public void MacroMembersLoopAndDeleteTogether()
        {
            // Without a given point the host asks for it; a cancel places nothing.
            Script("point 5 6 0", "cancel");
            uint asked = iMega.CreateMacro(new CMegaMacro("asked"), new CMegaEntity[0], new CPlaceMac(), null, 0);
            Assert.Equal(5.0, CMegaEntity.GetEntity(asked).ecs.Origin.x);
            Assert.Equal(0u, iMega.CreateMacro(new CMegaMacro("none"), new CMegaEntity[0], new CPlaceMac(), null, 0));
            // An empty script leaves no picks and resets the drawing, removing the "asked" macro.
            Script();

            CMegaLine before = new CMegaLine(0, 0, 1, 0);
            before.CreateEntity();
            // PMF_TAKE_DPT makes the macro use dpt directly instead of asking for a point.
            CPlaceMac pmac = new CPlaceMac { dpt = new CPoint3D(10, 0, 0), flags = PlaceMacFlags.PMF_TAKE_DPT };
            uint mac = iMega.CreateMacro(new CMegaMacro("box"), new CMegaEntity[] { new CMegaLine(0, 0, 1, 0), new CMegaCircle(new CPoint2D(), 1) }, pmac, null, 0);
            Assert.NotEqual(0u, mac);


            List<MegaType> members = new List<MegaType>();
            iMega.MacroLoop(MegaTypeFlags.MTF_ALL, mac, (ent, o) => { members.Add(ent.type); return CB_Return.ContinueLoop; }, null);
            Assert.Equal(new[] { MegaType.MT_LINE, MegaType.MT_CIRCLE }, members.ToArray());

            List<MegaType> top = new List<MegaType>();
            iMega.EntityLoop(MegaTypeFlags.MTF_ALL, (ent, o) => { top.Add(ent.type); return CB_Return.ContinueLoop; });
            // The loop over the drawing goes into macros: header, members, end.
            Assert.Equal(new[] { MegaType.MT_LINE, MegaType.MT_MACRO, MegaType.MT_LINE, MegaType.MT_CIRCLE, MegaType.MT_ENDMAC }, top.ToArray());

            double[,] mat = new double[3, 3];
            CPoint3D dpt = new CPoint3D();
            // GetMacroPos returns 0 on success and fills dpt with the placement point, here x 10.
            Assert.Equal(0, iMega.GetMacroPos(mac, mat, dpt, null));
            Assert.Equal(10.0, dpt.x);

            Assert.True(((CMegaMacro)CMegaEntity.GetEntity(mac)).Delete());
            // Deleting the macro removes its header, both members and its end, leaving only the
            // line created before it in sm_order.
            Assert.Equal(new[] { before.id }, Module1.sm_order.ToArray());
        }

        [Fact]
        public void ParallelOutlineAndPrismFollowThePolygon()
        {
            // A negative distance moves an anticlockwise outline outwards (the rooms' outer wall faces).
            CPolyPt[] square = { new CPolyPt(0, 0, 0), new CPolyPt(0, 100, 0), new CPolyPt(0, 100, 100), new CPolyPt(0, 0, 100), new CPolyPt(0, 0, 0) };
            // The square runs (0,0), (100,0), (100,100), (0,100) and back; moving each side out by
            // 10 puts its corners at (-10,-10) and (110,110).
            CPolyPt[] outer = iMega.ParaPolyPt(square, -10, ParaPolyPtFlags.FALSE);
            Assert.Equal(5, outer.Length);
            Assert.Equal(new[] { -10.0, -10 }, new[] { outer[0].pnt.x, outer[0].pnt.y });
            Assert.Equal(new[] { 110.0, 110 }, new[] { outer[2].pnt.x, outer[2].pnt.y });

            // The prism keeps its polygon and height: box (in its ecs), volume and faces follow.
            CMegaObj3D prism = iMega.CreatePrism(outer, 50, null, true, new CMat44(new CPoint3D(0, 0, 5)));
            CBox3D box = prism.GetBodyBox();
            // The ecs moves the prism to z 5, but the box is taken in the ecs, so z runs from 0 to
            // the height 50.
            Assert.Equal(new[] { -10.0, -10, 0, 110, 110, 50 }, new[] { box.LowerLeft.x, box.LowerLeft.y, box.LowerLeft.z, box.UpperRight.x, box.UpperRight.y, box.UpperRight.z });
            // A 120 by 120 base times the height 50 gives 720000.
            Assert.Equal(120 * 120 * 50, prism.GetBodyVol(), 6);
            CAdf adf = prism.ToAdf();
            // A closed prism over a four-corner outline has 8 points and 6 faces, each face ending
            // with -1 in pol_lst.
            Assert.Equal(8, adf.pnt_lst.Length);
            Assert.Equal(6, adf.pol_lst.Count(v => v == -1));
        }

        [Fact]
        public void PicksComeFromTheScript()
        {
            // The line starting with # is skipped; then one point, one cancelled pick, a click on
            // entity 1 and a selection of ids 1, 2 and 99.
            Script("# first a point, then a cancelled one", "point 1 2.5 3", "cancel", "entity 1", "select 1 2 99");
            new CMegaLine(0, 0, 1, 0).CreateEntity();
            new CMegaCircle(new CPoint2D(), 1).CreateEntity();

            Assert.Equal(new CPoint3D(1, 2.5, 3), iMega.GetPnt3D());
            Assert.Null(iMega.GetPnt3D());
            // Id 1 is the line, created first after the reset.
            Assert.IsType<CMegaLine>(iMega.ClickEntity(MegaTypeFlags.MTF_ALL, false));

            List<uint> ids = new List<uint>();
            iMega.SelectInit(MegaTypeFlags.MTF_CIRCLE);
            iMega.SelectEntities((ent, o) => { ids.Add(ent.id); return CB_Return.ContinueLoop; }, null, false);
            // Of the selected ids, 1 is a line and so filtered out by MTF_CIRCLE, and 99 names no
            // entity, leaving only the circle.
            Assert.Equal(new[] { 2u }, ids.ToArray());

            // The script is used up: every further pick is cancelled.
            Assert.Null(iMega.ClickEntity(MegaTypeFlags.MTF_ALL, false));
        }

        [Fact]
        public void LicencesAreRefused()
        {
            int calls = 0;
            // Login2Feature returns non-zero and reports NoLoginAvailable to its callback exactly
            // once.
            Assert.NotEqual(0, iMega.Login2Feature("feature", (info, o) => { calls++; Assert.Equal(Login2FeatureReturnEnum.NoLoginAvailable, info.Login2FeatureReturn); return CB_Return.ContinueLoop; }, null));
            Assert.Equal(1, calls);
            Assert.Equal(0u, iMega.LicenseTerms());
        }
    }
}
