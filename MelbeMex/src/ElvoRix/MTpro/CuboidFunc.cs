/*
 * Builds helper geometry around a cuboid solid: its edges as 3D lines, its six faces as solid
 * cross-hatches, and nine small cylinders on one face. The cuboid methods measure the solid with
 * GetBodyBox, taking width, depth and height as the box extents along x, y and z, and lay the
 * geometry out in the solid's frame (ecs). Every created entity goes on layer 65535 and carries an
 * application id and a number in appl.L1, so a later pick can tell which part it is.
 * CreateInsertMarkers reads the polygon and ecs of a face built by CreateFaces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlsaZo;

namespace ElvoRix.MTpro
{
    public static class CuboidFunc
    {
        /// <summary>
        /// Returns null for a null solid. Otherwise it returns twelve lines in a fixed order: four
        /// bottom edges, four verticals, then four top edges. With the corner order of GetPoints,
        /// each vertical joins corner i to corner i + 4.
        /// </summary>
        public static List<CMegaLine> CreateLines(CMegaObj3D ent)
        {
            if (ent == null) return null;
            var lines = new List<CMegaLine>(12);

            var pnts = GetPoints(ent);
            lines.Add(CreateLine(pnts[0], pnts[1], CuboidEdges.FrontBottom));
            lines.Add(CreateLine(pnts[1], pnts[2], CuboidEdges.RightBottom));
            lines.Add(CreateLine(pnts[2], pnts[3], CuboidEdges.BackBottom));
            lines.Add(CreateLine(pnts[3], pnts[0], CuboidEdges.LeftBottom));

            lines.Add(CreateLine(pnts[0], pnts[4], CuboidEdges.VerticalLeftFront));
            lines.Add(CreateLine(pnts[1], pnts[5], CuboidEdges.VerticalRightFront));
            lines.Add(CreateLine(pnts[2], pnts[6], CuboidEdges.VerticalRightBack));
            lines.Add(CreateLine(pnts[3], pnts[7], CuboidEdges.VerticalLeftBack));

            lines.Add(CreateLine(pnts[4], pnts[5], CuboidEdges.FrontTop));
            lines.Add(CreateLine(pnts[5], pnts[6], CuboidEdges.RightTop));
            lines.Add(CreateLine(pnts[6], pnts[7], CuboidEdges.BackTop));
            lines.Add(CreateLine(pnts[7], pnts[4], CuboidEdges.LeftTop));

            return lines;
        }

        /// <summary>
        /// Builds one red line of width 5 tagged with id 1 and the edge value in L1, so a picked
        /// line maps back to its CuboidEdges member.
        /// </summary>
        private static CMegaLine CreateLine(CPoint3D p1, CPoint3D p2, CuboidEdges edge)
        {
            var lin = new CLin3D(p1, p2);
            var attr = new CMegaAttributes(MegaType.M_LIN3D);
            var appl = new CApplicationData();
            attr.rgb = Color.Red;
            attr.lay = 65535;
            attr.wid = 5;
            appl.id = 1;
            appl.L1 = (uint)edge;
            return lin.CreateAsEntity(attr, appl, 0u);
        }

        /// <summary>
        /// Draws eight edges and no verticals. The four along the width (corner pairs 0-1, 2-3,
        /// 4-5, 6-7) are red with L1 = 1, and the four along the depth are blue with L1 = 2, all
        /// under id 4. A null solid draws nothing.
        /// </summary>
        public static void CreateLinesLenWid(CMegaObj3D ent)
        {
            if (ent == null) return;

            var pnts = GetPoints(ent);

            var attr = new CMegaAttributes(MegaType.M_LIN3D);
            var appl = new CApplicationData();
            var lin = new CLin3D(pnts[0], pnts[1]);
            attr.rgb = Color.Red;
            attr.lay = 65535;
            attr.wid = 5;
            appl.id = 4;
            appl.L1 = 1;
            lin.CreateAsEntity(attr, appl, 0u);
            lin = new CLin3D(pnts[2], pnts[3]);
            lin.CreateAsEntity(attr, appl, 0u);
            lin = new CLin3D(pnts[4], pnts[5]);
            lin.CreateAsEntity(attr, appl, 0u);
            lin = new CLin3D(pnts[6], pnts[7]);
            lin.CreateAsEntity(attr, appl, 0u);

            lin = new CLin3D(pnts[1], pnts[2]);
            // The same attr and appl objects serve every line. Colour and L1 change only here,
            // after the four width lines, so the first four calls see red and 1 and the last four
            // see blue and 2.
            attr.rgb = Color.Blue;
            appl.L1 = 2;
            lin.CreateAsEntity(attr, appl, 0u);
            lin = new CLin3D(pnts[3], pnts[0]);
            lin.CreateAsEntity(attr, appl, 0u);
            lin = new CLin3D(pnts[5], pnts[6]);
            lin.CreateAsEntity(attr, appl, 0u);
            lin = new CLin3D(pnts[7], pnts[4]);
            lin.CreateAsEntity(attr, appl, 0u);
        }

        /// <summary>
        /// Returns null for a null solid, otherwise the faces in the order Top, Bottom, Front,
        /// Back, Left, Right, with the extents measured once.
        /// </summary>
        public static List<CMegaCrossHatch> CreateFaces(CMegaObj3D ent)
        {
            if (ent == null) return null;
            var box = ent.GetBodyBox();
            var w = box.UpperRight.x - box.LowerLeft.x;
            var d = box.UpperRight.y - box.LowerLeft.y;
            var h = box.UpperRight.z - box.LowerLeft.z;
            return new List<CMegaCrossHatch>(6)
            {
                CreateFace(CuboidFaces.Top, ent, w, d, h),
                CreateFace(CuboidFaces.Bottom, ent, w, d, h),
                CreateFace(CuboidFaces.Front, ent, w, d, h),
                CreateFace(CuboidFaces.Back, ent, w, d, h),
                CreateFace(CuboidFaces.Left, ent, w, d, h),
                CreateFace(CuboidFaces.Right, ent, w, d, h)
            };
        }

        /// <summary>
        /// Builds a closed rectangle (the fifth vertex repeats the first) in a copy of the solid's
        /// frame and turns that frame onto the face. Top and Bottom span w by d, Front and Back w
        /// by h, Left and Right d by h. Example: with w=100, d=50, h=20, Back is a 100 by 20
        /// rectangle whose origin is moved 50 along depth.
        /// </summary>
        private static CMegaCrossHatch CreateFace(CuboidFaces face, CMegaObj3D ent, double w, double d, double h)
        {
            // This copy stays unrotated, so the offsets below are not affected by the rotations
            // applied to chObj.ecs. Only its origin is used.
            var normalEcs = ent.ecs.Clone();
            var chObj = new CMegaCrossHatch();
            chObj.nam = "_SOLID_";
            chObj.ecs = ent.ecs.Clone();
            chObj.ppt = new CPolyPt[5];

            switch (face)
            {
                case CuboidFaces.Top:
                case CuboidFaces.Bottom:
                    chObj.ppt[0] = new CPolyPt(0, 0, 0);
                    chObj.ppt[1] = new CPolyPt(0, w, 0);
                    chObj.ppt[2] = new CPolyPt(0, w, d);
                    chObj.ppt[3] = new CPolyPt(0, 0, d);
                    chObj.ppt[4] = new CPolyPt(0, 0, 0);
                    if (face == CuboidFaces.Top)
                    {
                        normalEcs.MoveRel(0, 0, h);
                    }
                    break;

                case CuboidFaces.Front:
                case CuboidFaces.Back:
                    chObj.ppt[0] = new CPolyPt(0, 0, 0);
                    chObj.ppt[1] = new CPolyPt(0, w, 0);
                    chObj.ppt[2] = new CPolyPt(0, w, h);
                    chObj.ppt[3] = new CPolyPt(0, 0, h);
                    chObj.ppt[4] = new CPolyPt(0, 0, 0);
                    chObj.ecs.RotateAxisRelX(Math.PI / 2);
                    if (face == CuboidFaces.Back)
                    {
                        normalEcs.MoveRel(0, d, 0);
                    }
                    break;

                case CuboidFaces.Left:
                case CuboidFaces.Right:
                    chObj.ppt[0] = new CPolyPt(0, 0, 0);
                    chObj.ppt[1] = new CPolyPt(0, d, 0);
                    chObj.ppt[2] = new CPolyPt(0, d, h);
                    chObj.ppt[3] = new CPolyPt(0, 0, h);
                    chObj.ppt[4] = new CPolyPt(0, 0, 0);
                    // The two quarter turns, about z and then about x, must keep this order,
                    // because swapping them gives a different frame.
                    chObj.ecs.RotateAxisRelZ(Math.PI / 2);
                    chObj.ecs.RotateAxisRelX(Math.PI / 2);
                    if (face == CuboidFaces.Right)
                    {
                        normalEcs.MoveRel(w, 0, 0);
                    }
                    break;
            }
            // Only the origin comes from normalEcs; the axes stay as rotated above. Bottom, Front
            // and Left keep the solid's origin.
            chObj.ecs.Origin = normalEcs.Origin;
            chObj.attr.rgb = Color.Red;
            chObj.attr.lay = 65535;
            chObj.appl.id = 1;
            chObj.appl.L1 = (uint)face;
            chObj.CreateEntity();
            return chObj;
        }

        /// <summary>
        /// Maps local corners to world points with m * v + m.Translation. Indices 0–3 are (0,0),
        /// (w,0), (w,d), (0,d) at z = 0, and 4–7 are the same at z = h. Both line builders depend
        /// on this order. For w=100, d=50, h=20, pnts[6] is the image of (100, 50, 20).
        /// </summary>
        private static CPoint3D[] GetPoints(CMegaObj3D ent)
        {
            var box = ent.GetBodyBox();
            var w = box.UpperRight.x - box.LowerLeft.x;
            var d = box.UpperRight.y - box.LowerLeft.y;
            var h = box.UpperRight.z - box.LowerLeft.z;

            var m = ent.ecs;
            var pnts = new CPoint3D[8];
            var p000 = new CVector3D(0, 0, 0);
            pnts[0] = (m * p000 + m.Translation).ToPoint3D();
            var p001 = new CVector3D(w, 0, 0);
            pnts[1] = (m * p001 + m.Translation).ToPoint3D();
            var p011 = new CVector3D(w, d, 0);
            pnts[2] = (m * p011 + m.Translation).ToPoint3D();
            var p010 = new CVector3D(0, d, 0);
            pnts[3] = (m * p010 + m.Translation).ToPoint3D();

            var p100 = new CVector3D(0, 0, h);
            pnts[4] = (m * p100 + m.Translation).ToPoint3D();
            var p101 = new CVector3D(w, 0, h);
            pnts[5] = (m * p101 + m.Translation).ToPoint3D();
            var p111 = new CVector3D(w, d, h);
            pnts[6] = (m * p111 + m.Translation).ToPoint3D();
            var p110 = new CVector3D(0, d, h);
            pnts[7] = (m * p110 + m.Translation).ToPoint3D();

            return pnts;
        }

        /// <summary>
        /// Lays a 3 by 3 grid over the face polygon. The columns sit at delta, w/2 and w - delta,
        /// and the rows at d - delta, d/2 and delta, stored column by column with the high row
        /// first. w and d are the lengths of the first two polygon sides, and offsets are added to
        /// ppt[0] in the face's own plane. For w=100, d=50, pnts[4] is ppt[0] + (50, 25, 0).
        /// </summary>
        private static CPoint3D[] GetPointsOnFace(CMegaCrossHatch face)
        {
            var pnts = new CPoint3D[9];
            // This is the inset from the edges; at zero the outer points are the corners and the
            // edge midpoints.
            var delta = 0.0;
            var w = face.ppt[0].pnt.DistanceToPoint(face.ppt[1].pnt);
            var d = face.ppt[1].pnt.DistanceToPoint(face.ppt[2].pnt);
            var v0 = new CVector3D(delta, d - delta, 0);
            pnts[0] = v0.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();
            var v01 = new CVector3D(delta, d / 2, 0);
            pnts[1] = v01.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();
            var v1 = new CVector3D(delta, delta, 0);
            pnts[2] = v1.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();

            var v10 = new CVector3D(w / 2, d - delta, 0);
            pnts[3] = v10.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();
            var v11 = new CVector3D(w / 2, d / 2, 0);
            pnts[4] = v11.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();
            var v12 = new CVector3D(w / 2, delta, 0);
            pnts[5] = v12.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();

            var v20 = new CVector3D(w - delta, d - delta, 0);
            pnts[6] = v20.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();
            var v21 = new CVector3D(w - delta, d / 2, 0);
            pnts[7] = v21.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();
            var v22 = new CVector3D(w - delta, delta, 0);
            pnts[8] = v22.ToPoint3D() + face.ppt[0].pnt.ToPoint3D();

            return pnts;
        }

        /// <summary>
        /// A null face yields an empty list, not null. Each grid point gets one cylinder whose L1
        /// is its grid index, 0 to 8.
        /// </summary>
        public static List<CMegaObj3D> CreateInsertMarkers(CMegaCrossHatch face)
        {
            var rc = new List<CMegaObj3D>();
            if (face == null) return rc;

            var pnts = GetPointsOnFace(face);
            for (uint i = 0; i < pnts.Length; i++)
            {
                rc.Add(CreateCylinder(face.ecs, pnts[i], i));
            }
            return rc;
        }

        /// <summary>
        /// The cylinder is built from a matrix at pnt and then given a copy of the face's ecs
        /// before CreateEntity.
        /// </summary>
        private static CMegaObj3D CreateCylinder(CMat44 faceEcs, CPoint3D pnt, uint idx)
        {
            var ecs = new CMat44(pnt);
            var obj = Obj3D.CreateCylinder(5, 2.5, ecs);
            obj.ecs = faceEcs.Clone();
            obj.attr.lay = 65535;
            obj.attr.rgb = Color.Red;
            obj.attr.wid = 5;
            obj.appl.id = 1;
            obj.appl.L1 = idx;
            obj.CreateEntity();
            return obj;
        }
    }
}
