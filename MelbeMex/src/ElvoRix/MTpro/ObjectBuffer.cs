/*
 * Turns a picked 3D solid into a new position whose parts are flat element nodes, one per face.
 * After an element is chosen, the solid's faces are shifted so its lowest corner sits at the
 * origin. The faces are drawn as green hatches that the user clicks to toggle as excluded. Each
 * remaining face becomes a cuboid node centred, sized and rotated from that face. Edges that a
 * kept face shares with another face add cut nodes under it. The nodes are then placed in a
 * freshly numbered position and created as a macro.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using AlsaZo;
using System.Drawing;
using ElvoRix.Locator;
using VelraLin;
using VelraLin.LanguageSupport;
using MTpro;

namespace ElvoRix.MTpro
{
    public partial class ObjectBuffer
    {

        /// <summary>
        /// Keeps asking for picks until a click is cancelled; picks that are not 3D objects are
        /// skipped rather than ending the loop.
        /// </summary>
        public  static void Execute()
        {
            while (true)
            {
                MtEntity e = new MtEntity(MegaTypeFlags.All);
                if (!e.Click()) return;
                if (e.Ent is CMegaObj3D)
                {
                    (new ObjectBuffer()).Execute(e.Ent as CMegaObj3D);
                }
            }
        }

        /// <summary>
        /// Cancelling the element lookup, or the properties dialog, returns before any geometry is
        /// read or drawn.
        /// </summary>
        public void Execute(CMegaObj3D ent)
        {
            string elemKey;
            using (FormLookup frm = new FormLookup(LookupTypes.LookupElements))
            {
                CellValue2.Value2 = string.Empty;
                if (frm.ShowDialog() == DialogResult.OK) elemKey = frm.KeyValue;
                else return;
            }

            ElementProperties elemProps = new ElementProperties("");
            string elemName = AddElementFunc.GenerateName(null, null);
            Element elem = elemProps.AddElement(elemKey, elemName, null);
            // The properties dialog appears only when an element came back and the material
            // setting is on; if elem is null, the method still goes on to build nodes with
            // elemKey.
            if (elem != null && Global.SettingsMTpro.DefineMaterials)
            {
                using (FormElemProperties frm = new FormElemProperties(Global.SettingsMTpro.SaveChangedMat))
                {
                    frm.ElemProperties = elemProps;
                    if (frm.ShowDialog() != DialogResult.OK) return;
                }
            }

            CPoint3D min;
            // min receives the shift applied to the points, which GetExcludedSurfaces needs so the
            // hatches are drawn where the solid really is.
            var surfaces = GetSurfaces(ent.ToAdf(), out min);
            var excluded = GetExcludedSurfaces(surfaces, min);
            var nodes = GetNodes(elemKey, ent, surfaces, excluded);
            CreateNewPosition(nodes);
        }

        /// <summary>
        /// The faces of the body in drawing coordinates moved so that the body's lowest corner is
        /// at the origin; shift is the move that was applied (minus that corner), which GetPPT
        /// takes back when it draws a face.
        /// </summary>
        private List<Surface> GetSurfaces(CAdf adf, out CPoint3D shift)
        {
            Box3 box = new Box3();
            for (int i = 0; i < adf.pnt_lst.Length; i++)
            {
                // Points are rewritten in place: each is moved into drawing coordinates by the
                // entity's ecs and folded into the bounding box.
                adf.pnt_lst[i] = adf.ecs * adf.pnt_lst[i];
                box.update(adf.pnt_lst[i]);
            }
            // A second pass runs once the box is complete and subtracts its minimum; for example,
            // a box minimum of (100,50,0) moves a point at (400,50,18) to (300,0,18).
            for (int i = 0; i < adf.pnt_lst.Length; i++)
                adf.pnt_lst[i] = (adf.pnt_lst[i] - box.Min).ToPoint3D();
            shift = -box.Min;
            return ElvoRix.Locator.Utils.toSurfaces(adf, false);
        }

        /// <summary>
        /// Choose excluded surfaces using nice GUI magic!
        /// </summary>
        /// <returns></returns>
        private List<Surface> GetExcludedSurfaces(List<Surface> surfaces, CPoint3D min)
        {
            // One hatch is drawn per face so that faces can be picked; every hatch is temporary
            // and is removed before returning.
            List<CMegaCrossHatch> hatches = new List<CMegaCrossHatch>();
            CMat44 ecs;
            for (int i = 0; i < surfaces.Count; i++)
            {
                CMegaCrossHatch hatch = new CMegaCrossHatch();
                hatch.nam = "_SOLID_";
                hatch.ppt = GetPPT(surfaces[i], min, out ecs);
                hatch.attr.rgb = Color.LightGreen;
                hatch.attr.lay = 65535;
                hatch.appl.id = 2;
                // appl.L1 stores the face's index in surfaces, which is how a clicked hatch is
                // mapped back to its Surface further down.
                hatch.appl.L1 = (uint)i;
                hatch.appl.L2 = 1;
                hatch.ecs = ecs;
                hatch.CreateEntity();
                hatches.Add(hatch);
            }
            Megacad.Redraw();

            CMegaCrossHatch selected = null;
            List<Surface> excludedSurfaces = new List<Surface>();
            // Picking continues until a click yields nothing, or something that is not a hatch.
            while ((selected = Entity.ClickEntity(MegaTypeFlags.Polyline) as CMegaCrossHatch) != null)
            {
                // Red marks an excluded face: clicking a red hatch turns it green and removes the
                // face from the list, and clicking a green one does the reverse.
                bool wasExcluded = selected.attr.rgb == Color.FromArgb(255, Color.Red);
                selected.attr.rgb = wasExcluded ? Color.LightGreen : Color.Red;
                // The list changes only when the new colour was written to the entity.
                if (selected.ExChangeAttribs())
                {
                    hatches.Add(selected);

                    
                    Surface surface = surfaces[(int)selected.appl.L1];
                    if (wasExcluded) excludedSurfaces.Remove(surface);
                    else excludedSurfaces.Add(surface);
                }
                Megacad.Redraw();
            }

            // Every hatch in the list is deleted and disposed, whether it was clicked or not.
            foreach (CMegaCrossHatch hatch in hatches)
            {
                hatch.Delete();
                hatch.Dispose();
            }
            Megacad.Redraw();

            return excludedSurfaces;
        }

        /// <summary>
        /// Builds a closed 2D outline of a face in its own plane. X runs along the first outline
        /// edge, Z is the face normal, and Y is their cross product. The returned ecs places that
        /// outline back in drawing coordinates.
        /// </summary>
        private CPolyPt[] GetPPT(Surface surface, CPoint3D min, out CMat44 ecs)
        {
            CPoint3D[] points = surface.getOutlinePoints();

            CVector3D perp = surface.plane.n;
            CVector3D dir = (points[1] - points[0]).CreateUnitVector();
            CVector3D perp2 = (perp * dir).CreateUnitVector();

            CPoint3D xProj = new CPoint3D(1, 0, 0);
            CPoint3D yProj = new CPoint3D(0, 1, 0);

            List<CPolyPt> pts = new List<CPolyPt>();
            // min arrives as minus the box minimum, so flipping its sign gives the box minimum
            // back; the origin below adds it to the shifted first point to restore that point's
            // drawing position.
            min *= -1;
            foreach (var p in points)
            {
                CVector3D rel = p - points[0];
                // Coordinates are the dot products of each point's offset from the first point
                // with the two in-plane axes, so the first point lands at (0,0).
                double x = dir % rel;
                double y = perp2 % rel;
                var pp = xProj * x + yProj * y;
                pts.Add(new CPolyPt(0, new CPoint2D(pp.x, pp.y)));
            }
            // Repeating the first point closes the outline.
            pts.Add(pts[0]);

            ecs = new CMat44();
            ecs.VectorX = dir;
            ecs.VectorY = perp2;
            ecs.VectorZ = perp;
            ecs.Origin = min + points[0];
            return pts.ToArray();
        }

        /// <summary>
        /// Makes one cuboid node for each face not in excluded, named obj:0, obj:1 and so on by the
        /// count of kept faces. Each node is centred and sized by Estimate and rotated by the Euler
        /// angles of the face's frame, in degrees. Its thickness formula is fixed to 0 and it
        /// carries elemKey.
        /// </summary>
        private List<ElementNode> GetNodes(string elemKey, CMegaObj3D ent, List<Surface> surfaces, List<Surface> excluded)
        {
            List<ElementNode> nodes = new List<ElementNode>();
            foreach (var surface in surfaces)
            {
                if (excluded.Contains(surface)) continue;
                CuboidNode n = new CuboidNode("obj:" + nodes.Count);
                CPoint3D origin;
                CVector2D size;
                CMat44 transform;
                Estimate(surface, out origin, out size, out transform);
                n.X.Value = origin.x;
                n.Y.Value = origin.y;
                n.Z.Value = origin.z;

                n.L.Value = size.x;
                n.W.Value = size.y;
                n.T.Formula = "0";

                n.Elem.Value = elemKey;
                n.Ks.Value = 99;

                n.Rx.Value = MtConvert.RadToDeg(transform.GetEulerX());
                n.Ry.Value = MtConvert.RadToDeg(transform.GetEulerY());
                n.Rz.Value = MtConvert.RadToDeg(transform.GetEulerZ());

                nodes.Add(n);

                //related to surface cuts...
                var cutNodes = GetCutNodes(surface, surfaces, excluded, ExcludedSurfaceCutPlaneNormal.PERP_TO_SURFACE_NORMAL);
                // Cut nodes come from the edges this face shares with other faces; GetNodes always
                // asks for the mode that orients cuts toward excluded neighbours by this face's
                // normal.
                if (cutNodes.Count > 0)
                {
                    foreach (var cut in cutNodes)
                    {
                        n.Nodes.Add(cut, false);
                    }
                }
            }
            return nodes;
        }

        /// <summary>
        /// Selects how a cut is oriented where the neighbouring face is excluded; MITTER keeps the
        /// bisector orientation on every shared edge.
        /// </summary>
        private enum ExcludedSurfaceCutPlaneNormal
        {
            EQUAL_TO_EXCLUDED_SURFACE_NORMAL,
            PERP_TO_SURFACE_NORMAL,
            MITTER
        }
        /// <summary>
        /// For each edge of s that another face also contains, creates one cut at the edge's start
        /// point, using only the first such face. The cut frame has X along the edge, Y opposite
        /// the normalised sum of the two face normals, and Z from their cross product. For example,
        /// normals (0,0,1) and (1,0,0) give Y along (-1,0,-1)/√2.
        /// </summary>
        private List<CutNode> GetCutNodes(Surface s, List<Surface> surfaces, List<Surface> excluded, ExcludedSurfaceCutPlaneNormal cutPlaneNormal)
        {
            var cutNodes = new List<CutNode>();
            foreach (var edge in s.getAllEdges())
            {
                var otherSurfaces = surfaces.Where(_s => !object.ReferenceEquals(_s, s) && _s.Contains(edge)).ToList();
                if (otherSurfaces.Count > 0)
                {
                    CutNode cut = new CutNode();
                    cut.OffX.Value = edge.a.x;
                    cut.OffY.Value = edge.a.y;
                    cut.OffZ.Value = edge.a.z;

                    var perp = edge.dir;
                    var perp2 = -(otherSurfaces[0].plane.n + s.plane.n).CreateUnitVector();
                    var perp3 = (perp * perp2).CreateUnitVector();

                    CMat44 tmp = new CMat44();
                    tmp.VectorX = perp;
                    tmp.VectorY = perp2;
                    tmp.VectorZ = perp3;
                    cut.RotX.Value = MtConvert.RadToDeg(tmp.GetEulerX());
                    cut.RotY.Value = MtConvert.RadToDeg(tmp.GetEulerY());
                    cut.RotZ.Value = MtConvert.RadToDeg(tmp.GetEulerZ());


                    // Side 0 is chosen when the cut plane's Z axis points against this face's
                    // normal, that is, when the dot product is negative.
                    bool sideFirst = cut.GetPlane().VectorZ % s.plane.n < 0;

                    // When the neighbour is excluded and the mode is not MITTER, Y and Z are
                    // replaced and the rotations recomputed, while X stays along the edge.
                    if (cutPlaneNormal != ExcludedSurfaceCutPlaneNormal.MITTER && excluded.Contains(otherSurfaces[0]))
                    {
                        
                        
                        bool manuallySet = false;
                        if (cutPlaneNormal == ExcludedSurfaceCutPlaneNormal.EQUAL_TO_EXCLUDED_SURFACE_NORMAL)
                        {
                            // Z points against the excluded face's normal, and Y follows from the
                            // cross product.
                            perp3 = -otherSurfaces[0].plane.n;
                            perp2 = -(perp * perp3).CreateUnitVector();
                            manuallySet = true;
                        }
                        else
                        {
                            // Y points against this face's normal and Z follows from the cross
                            // product; the side found from the bisector frame is kept in this
                            // case.
                            perp2 = -s.plane.n;
                            perp3 = (perp * perp2).CreateUnitVector();
                        }
                        tmp.VectorY = perp2;
                        tmp.VectorZ = perp3;
                        cut.RotX.Value = MtConvert.RadToDeg(tmp.GetEulerX());
                        cut.RotY.Value = MtConvert.RadToDeg(tmp.GetEulerY());
                        cut.RotZ.Value = MtConvert.RadToDeg(tmp.GetEulerZ());

                        //test dot product and set correct side
                        if (manuallySet)
                        {
                            // In the excluded-normal mode the side is worked out again against the
                            // excluded face's normal, and a non-negative dot product gives side 0.
                            sideFirst = cut.GetPlane().VectorZ % otherSurfaces[0].plane.n >= 0;
                        }
                    }
                    cut.Side.Value = sideFirst ? 0 : 1;

                    cutNodes.Add(cut);
                }
            }
            return cutNodes;
        }

        /// <summary>
        /// Updates the vector's components in place, keeping the smaller value on each axis; Max
        /// below does the same with the larger value.
        /// </summary>
        private static void Min(CVector3D v, double x, double y, double z)
        {
            v.x = Math.Min(v.x, x);
            v.y = Math.Min(v.y, y);
            v.z = Math.Min(v.z, z);
        }

        private static void Max(CVector3D v, double x, double y, double z)
        {
            v.x = Math.Max(v.x, x);
            v.y = Math.Max(v.y, y);
            v.z = Math.Max(v.z, z);
        }

        /// <summary>
        /// Finds a face's centre and size in the same frame GetPPT uses, from the outline's
        /// bounding rectangle along the first-edge direction and its in-plane perpendicular.
        /// </summary>
        private void Estimate(Surface surface, out CPoint3D origin, out CVector2D size, out CMat44 ecs)
        {
            CPoint3D[] points = surface.getOutlinePoints();

            CVector3D perp = surface.plane.n;
            CVector3D dir = (points[1] - points[0]).CreateUnitVector();
            CVector3D perp2 = (perp * dir).CreateUnitVector();

            ecs = new CMat44();
            ecs.VectorX = dir;
            ecs.VectorY = perp2;
            ecs.VectorZ = perp;

            // Z stays 0 in both bounds because only in-plane coordinates are measured.
            CVector3D minV = new CVector3D(double.MaxValue, double.MaxValue, 0);
            CVector3D maxV = -minV;

            var b = new CVector3D(double.MaxValue, double.MinValue, double.MaxValue);
            foreach (var p in points)
            {
                CVector3D rel = p - points[0];
                double x = dir % rel;
                double y = perp2 % rel;
                Min(minV, x, y, 0);
                Max(maxV, x, y, 0);
                b.x = Math.Min(b.x, p.x);
                b.y = Math.Max(b.y, p.y);
                b.z = Math.Min(b.z, p.z);
            }

            // The origin is the rectangle's centre mapped back to 3D; for local bounds (0,0) to
            // (300,200) it is points[0] + dir·150 + perp2·100.
            origin = points[0] + dir * ((minV.x + maxV.x) / 2) + perp2 * ((minV.y + maxV.y) / 2);
            size = new CVector2D(maxV.x - minV.x, maxV.y - minV.y);
            // The size is replaced by a square whose side is the diagonal of a square on the
            // longer dimension: 300 x 200 gives m = 300 and d = √(2·300²) ≈ 424.26 for both length
            // and width.
            double m = Math.Max(size.x, size.y);
            double d = Math.Sqrt(m * m + m * m);
            size = new CVector2D(d, d);
        }

        /// <summary>
        /// Create new position, based on nodes in argument and add macro...
        /// </summary>
        /// <param name="createdElements"></param>
        private static void CreateNewPosition(List<ElementNode> createdElements)
        {
            // A position name is taken before the empty check, but the counter advances only after
            // nodes have been added.
            string posName = Global.PosNr.GetNextPos();
            PositionNode pos = new PositionNode(posName);
            // New positions start 800 wide, 560 deep and 720 high.
            pos.W.Value = 800;
            pos.D.Value = 560;
            pos.H.Value = 720;

            if (createdElements == null || createdElements.Count == 0)
            {
                MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.CanNotAddToPos", "Makra ni možno dodati v novo pozicijo!"));
                return;
            }

            foreach (ElementNode node in createdElements)
            {
                pos.Nodes.Add(node, false);
            }

            Global.PosNr.IncreaseNr(false);

            PositionNode newPos = pos;

            MTproBasicInfo info = new MTproBasicInfo(newPos.Name);
            // The macro is created from the filled position, after which the drawing is redrawn
            // and the save counter updated.
            MTproMacro.Create(newPos, info, null, null, null, null);

            Megacad.Redraw();
            Megacad.Savecount();
        }
    }
}
