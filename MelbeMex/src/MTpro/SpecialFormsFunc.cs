/*
 * Adds special-form geometry to cabinet macros and snaps macros to tops above them. ProcessVarI2
 * writes three linked parameters onto the macro's node, then adds cloned walls, a back cuboid and
 * Subtract cutouts whose formulas point back to those parameters. SpecialFormsFunc runs a dialog
 * loop that leads either to a distance prompt or to SpecialForms.Process. SnapMacroToCeiling
 * intersects two vertical probe rectangles per clicked macro with the triangulated top elements
 * and reduces the hits to joined segments. ApplySpecialForms picks one set of segments, lowers it
 * and passes it to the first registered action that accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using AlsaZo;
using ElvoRix;
using VelraLin;
using System.Diagnostics;
using ElvoRix.Locator;
using MelbeMex;
using MTpro.PovRay;

namespace MTpro
{
    public partial class SpecialForms
    {
        /// <summary>
        /// Adds the recess parameters to the cabinet node, then clones the side panels inward to
        /// form the recess walls, adds a back panel between them, cuts matching openings into the
        /// top, bottom, shelves and middle bottoms, and splits the back panel. Returns early, after
        /// the parameters are added, when the cabinet has no left side, right side, top or bottom.
        /// </summary>
        void ProcessVarI2()
        {
            NodeObject no = mac.NodeData;

            // The three flags choose which of the three lengths is derived from the macro width
            // instead of taken as entered. They are tested in the order rb1, rb3, rb2, so only the
            // first true one applies. If none is set, only the nVarI2 parameter is added.
            double sVarI2 = settings.VarI2.Number1;
            string nVarI2 = settings.VarI2.Str1;
            double sVarI2_sr = settings.VarI2.Number2;
            string nVarI2_sr = settings.VarI2.Str2;
            bool rb1 = settings.VarI2.rb2;
            double sVarI2_d = settings.VarI2.Number3;
            string nVarI2_d = settings.VarI2.Str3;
            bool rb2 = settings.VarI2.rb3;
            double sVarI2_sl = settings.VarI2.Number4;
            string nVarI2_sl = settings.VarI2.Str4;
            bool rb3 = settings.VarI2.rb4;

            // nVarI2 is added in every case, because the later clone, back and cutout formulas all
            // reference it by name.
            no.Parameters.Add(new ParFloat(nVarI2, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2)));

            // The derived length gets the expression POSW-[a]-[b] as its fourth argument, so it
            // stays linked to the two entered values; the entered ones get an empty string there.
            // Example: width 1000, sl 300, d 400 gives sr = 300.
            if (rb1)
            {
                sVarI2_sr = mac.BasicInfo.Width - sVarI2_sl - sVarI2_d;
                no.Parameters.Add(new ParFloat(nVarI2_sl, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2_sl)));
                no.Parameters.Add(new ParFloat(nVarI2_d, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2_d)));
                no.Parameters.Add(new ParFloat(nVarI2_sr, false, false, string.Format("POSW-[{0}]-[{1}]", nVarI2_sl, nVarI2_d), VelraLin.MtConvert.FormatUni(sVarI2_sr)));
            }
            else if (rb3)
            {
                sVarI2_sl = mac.BasicInfo.Width - sVarI2_sr - sVarI2_d;
                no.Parameters.Add(new ParFloat(nVarI2_sr, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2_sr)));
                no.Parameters.Add(new ParFloat(nVarI2_d, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2_d)));
                no.Parameters.Add(new ParFloat(nVarI2_sl, false, false, string.Format("POSW-[{0}]-[{1}]", nVarI2_sr, nVarI2_d), VelraLin.MtConvert.FormatUni(sVarI2_sl)));
            }
            else if (rb2)
            {
                sVarI2_d = mac.BasicInfo.Width - sVarI2_sr - sVarI2_sl;
                no.Parameters.Add(new ParFloat(nVarI2_sr, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2_sr)));
                no.Parameters.Add(new ParFloat(nVarI2_sl, false, false, "", VelraLin.MtConvert.FormatUni(sVarI2_sl)));
                no.Parameters.Add(new ParFloat(nVarI2_d, false, false, string.Format("POSW-[{0}]-[{1}]", nVarI2_sr, nVarI2_sl), VelraLin.MtConvert.FormatUni(sVarI2_d)));
            }
            //Srednje elementi
            ElementNode sr_v_cub, sr_d_cub, sr_l_cub;
            // Only the first element of each type is used. The back is optional, but a missing
            // left side, right side, top or bottom stops the method below.
            sr_v_cub = no.GetElements(ElementTypes.SideLeft).FirstOrDefault();

            sr_d_cub = no.GetElements(ElementTypes.SideRight).FirstOrDefault();
            sr_l_cub = no.GetElements(ElementTypes.Top).FirstOrDefault();
            ElementNode spodnji = no.GetElements(ElementTypes.Bottom).FirstOrDefault();
            ElementNode zadnji = no.GetElements(ElementTypes.Back).FirstOrDefault();
            // Returning here keeps the parameters already added to the node but builds no
            // geometry.
            if (sr_v_cub == null) return;
            if (sr_d_cub == null) return;
            if (spodnji == null || sr_l_cub == null) return;

            //element z levo
            var z_l = sr_v_cub.Parent.Nodes.Add(sr_v_cub.Clone(), false) as CuboidNode;
            // The clone copies the source's child nodes. When the first child is an operation
            // node, that operation is cut down to its first child node, so any extra operands of
            // the source are not carried into the new wall.
            if (z_l.Nodes.Count > 0 && z_l.Nodes[0] is OperationNode)
            {
                var nodes = z_l.Nodes[0].Nodes;
                if (nodes.Count > 1)
                    nodes.RemoveRange(1, nodes.Count - 1);
            }
            // Both paths are taken from z_l and reused for the back cuboid and the right clone,
            // which are added under the same parent.
            string ref2 = z_l.RelPathTo(spodnji, true);
            string ref3 = z_l.RelPathTo(sr_l_cub, true);
            z_l.X.Formula = string.Format("POSW-[.."+nVarI2_sl+"]");
            // Z is bound to the bottom's Z plus its T, and L to the top's Z minus this node's own
            // Z, so the wall follows the bottom and top when they change.
            z_l.Z.Formula = "[" + ref2 + ".Z]+[" + ref2 + ".T]";
            z_l.L.Formula = "[" + ref3 + ".Z]-[Z]";
            z_l.W.Formula = "[.."+nVarI2+"]";


            //Hrbet srednjega elementa
            var hrbet = sr_v_cub.Parent.Nodes.Add(new CuboidNode("Hrb"), false) as CuboidNode;
            // ref4 first points to the left clone. It is reassigned once the right clone exists,
            // so that a second T term can be appended to the back's formulas.
            string ref4 = hrbet.RelPathTo(z_l, true);
            hrbet.X.Formula = string.Format("[.." + nVarI2_sr + "]");
            hrbet.Y.Formula = "[.Y]-[.."+nVarI2+"]";
            hrbet.Z.Formula = "[" + ref2 + ".Z]+[" + ref2 + ".T]";
            hrbet.Ks.Formula = "4";
            hrbet.L.Formula = "[" + ref3 + ".Z]-[Z]";
            hrbet.W.Formula = "[.." + nVarI2_d + "]+[" + ref4 + ".T]";
            hrbet.T.Formula = string.Format("0");
            // Elem takes the Left value from the settings, and ETyp stores the numeric value of
            // ElementTypes.SideRight.
            hrbet.Elem.Value = settings.VarI2.Left;
            hrbet.ETyp.Value = (double)ElementTypes.SideRight;
            //Izrez predela
            if (sr_l_cub != null)
            {
                // Each cutout is a new Subtract operation appended to the panel, with an Izrez
                // cuboid as its only child. Because it sits two levels deeper than the clones, its
                // parameter references use four dots where the clones use two.
                CuboidNode izrez_sr_vrh = sr_l_cub.Nodes.Add(new OperationNode(Operations.Subtract), false).Nodes.Add(new CuboidNode("Izrez"), false) as CuboidNode;
                izrez_sr_vrh.X.Formula = string.Format("[...."+nVarI2_sr+"]");
                izrez_sr_vrh.Z.Formula = "[" + izrez_sr_vrh.RelPathTo(sr_l_cub, true) + ".Z]";
                izrez_sr_vrh.L.Formula = "[...."+nVarI2_d+"]";
                izrez_sr_vrh.W.Formula = "[...." + nVarI2 + "]";
                izrez_sr_vrh.T.Formula = "[" + izrez_sr_vrh.RelPathTo(sr_l_cub, true) + ".T]";
            }
            if (spodnji != null)
            {
                CuboidNode izrez_sr_sp = spodnji.Nodes.Add(new OperationNode(Operations.Subtract), false).Nodes.Add(new CuboidNode("Izrez"), false) as CuboidNode;
                izrez_sr_sp.X.Formula = string.Format("[...." + nVarI2_sr + "]");
                izrez_sr_sp.Z.Formula = "[" + izrez_sr_sp.RelPathTo(spodnji, true) + ".Z]";
                izrez_sr_sp.L.Formula = "[...." + nVarI2_d + "]";
                izrez_sr_sp.W.Formula = "[...." + nVarI2 + "]"; ;
                izrez_sr_sp.T.Formula = "[" + izrez_sr_sp.RelPathTo(spodnji, true) + ".T]";
            }

            //element z desno
            var z_d = sr_d_cub.Parent.Nodes.Add(sr_d_cub.Clone(), false) as CuboidNode;
            // This trims the right clone's operation children in the same way as the left clone's.
            if (z_d.Nodes.Count > 0 && z_d.Nodes[0] is OperationNode)
            {
                var nodes = z_d.Nodes[0].Nodes;
                if (nodes.Count > 1)
                    nodes.RemoveRange(1, nodes.Count - 1);
            }
            // X is the sr value minus this clone's own T.
            z_d.X.Formula = string.Format("[.." + nVarI2_sr + "]-[T]");
            z_d.Z.Formula = "[" + z_l.RelPathTo(spodnji, true) + ".Z]+[" + z_l.RelPathTo(spodnji, true) + ".T]";
            z_d.L.Formula = "[" + z_l.RelPathTo(sr_l_cub, true) + ".Z]-[Z]";
            z_d.W.Formula = "[.." + nVarI2 + "]";

            //Razsiritev hrbta
            ref4 = hrbet.RelPathTo(z_d, true);
            // Once the right wall exists, its T is subtracted from the back's X and added to the
            // back's W. The left wall's T was already added to W when the back was created.
            hrbet.X.Formula += "-[" + ref4 + ".T]";
            hrbet.W.Formula += "+[" + ref4 + ".T]";
            //Zadnji element
            if (zadnji != null)
            {
                // The back is split in two. The original keeps its X, and sl and d are subtracted
                // from its W. A clone is shifted by sr plus d in X, and sr and d are subtracted
                // from its W. Both edits append to the existing formulas, so the previous
                // expressions stay in front.
                CuboidNode z_z = zadnji.Parent.Nodes.Add(zadnji.Clone(), false) as CuboidNode;
                zadnji.W.Formula += "-[..." + nVarI2_sl + "]-[..." + nVarI2_d + "]";
                z_z.X.Formula += "+[..." + nVarI2_sr + "]+[..." + nVarI2_d + "]";
                z_z.W.Formula += "-[..." + nVarI2_sr + "]-[..." + nVarI2_d + "]";
            }

            //Dodajanje izrezov za buhti
            foreach( ElementNode buh in no.GetElements(ElementTypes.MiddleBottom, ElementTypes.Shelf))
            {
                // Every middle bottom and shelf gets its own Subtract cutout. Its L adds the T of
                // both new walls to the d value, and its W adds the back's T to the nVarI2 value.
                CuboidNode ri = buh.Nodes.Add(new OperationNode(Operations.Subtract), false).Nodes.Add(new CuboidNode("Izrez"), false) as CuboidNode;
                ri.X.Formula = "[" + ri.RelPathTo(no, true) + nVarI2_sr + "]-[" + ri.RelPathTo(z_d, true) + ".T]";
                ri.Z.Formula = "[" + ri.RelPathTo(buh, true) + ".Z]";
                ri.L.Formula = "[" + ri.RelPathTo(no, true) + nVarI2_d + "]+[" + ri.RelPathTo(z_d, true) + ".T]+[" + ri.RelPathTo(z_l, true) + ".T]";
                ri.W.Formula = "[" + ri.RelPathTo(no, true) + nVarI2 + "]+[" + ri.RelPathTo(hrbet, true) + ".T]";
                ri.T.Formula = "[" + ri.RelPathTo(buh, true) + ".T]";
            }
        }

        /// <summary>
        /// Shows the dialog again after every OK and ends on any other result; the using block
        /// disposes the form. When ActionContext is set, the OK opens a distance prompt for the
        /// form's current text box. Otherwise the user clicks a macro, and a null click simply
        /// returns to the dialog.
        /// </summary>
        public static void SpecialFormsFunc()
        {
            using (FormSpecialForms form = new FormSpecialForms())
            {
                while (form.ShowDialog() == DialogResult.OK)
                {
                    if(form.ActionContext)
                    {
                        Distance d = new Distance();
                        d.GetDistanceForm(form.CurrentTextBox);
                    }
                    else
                    {
                        MTproMacro mac = MTproMacro.ClickMacro();
                        if (mac != null)
                        {
                            SpecialForms work = new SpecialForms(mac, form.Button, form.Settings, form.ButtonVar4, form.ButtonVar9, form.ButtonVar8);
                            work.Process();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works in three passes: snap all clicked macros, redraw them all, then call Savecount
        /// once. With no top elements it returns before asking for clicks.
        /// </summary>
        public static void SnapMacroToCeiling()
        {
            var elemList = Telvoro.Telvoro.GetAllTops();
            if (elemList.Count == 0)
                return;

            List<MTproMacro> macList = new List<MTproMacro>();
            // Clicking continues until ClickMacro returns null, so the same macro can be added
            // more than once.
            while(true)
            {
                MTproMacro mac = MTproMacro.ClickMacro();
                if (mac == null)
                    break;
                macList.Add(mac);
            }

            // ods is later subtracted from the z of the chosen segments in ApplySpecialForms.
            double ods = 50;  // razdalja med stropom in telesom

            foreach(MTproMacro mac in macList)
            {
                SnapMacroToCeiling(elemList, mac, ods);
            }

            foreach(MTproMacro mac in macList)
            {
                mac.Redraw(false);
            }

            Megacad.Savecount();
        }

        /// <summary>
        /// For one macro, builds two vertical probe rectangles through the centre of its footprint,
        /// one along the width axis and one along the depth axis. It collects the triangles of
        /// every top element and intersects them with both probes.
        /// </summary>
        private static void SnapMacroToCeiling(List<CMegaObj3D> elemList, MTproMacro mac, double ods)
        {
            List<Triangle3d> ceilingTriangles = new List<Triangle3d>();

            Triangle3d[] xTris;
            Triangle3d[] yTris;
            CPoint3D pos;
            double deadZone = 0.050;

            {
                NodeObject no = mac.NodeData;
                ElementNode left = no.GetElements(ElementTypes.SideLeft).FirstOrDefault();
                ElementNode top = mac.NodeData.GetElements(ElementTypes.Top).FirstOrDefault();
                ElementNode right = mac.NodeData.GetElements(ElementTypes.SideRight).FirstOrDefault();

                // A missing W or D parameter, or one that is not a ParFloat, makes the Value
                // access throw.
                double width = (mac.NodeData.Parameters["W"] as ParFloat).Value;
                double depth = (mac.NodeData.Parameters["D"] as ParFloat).Value;
                CMat44 matRot = new CMat44();
                if (mac.Phi != 0)
                    matRot.RotateAxisZ(mac.Phi);
                else
                    matRot.SetToIdentity();

                // maxTop starts at 0, so the probe height is at least 1000 even if every top lies
                // below zero.
                double maxTop = 0;
                foreach (var elem in elemList)
                {
                    maxTop = Math.Max(maxTop, elem.GetCustomBox3().Max.z);
                }


                pos = mac.Position;

                // c is the footprint centre: half the width along local x and half the depth along
                // local -y, rotated by Phi and moved to the macro position. Example: width 600,
                // depth 400, Phi 0 and position (1000,0,0) give c = (1300,-200,0).
                CVector3D c = new CVector3D(width / 2, -depth / 2, 0);
                c = matRot * c;
                c += pos.ToVector3D();

                CVector3D d = new CVector3D(0, 0, maxTop  + 1000);
                CVector3D xDir = matRot * new CVector3D(1, 0, 0);
                // x1 and x2 lie half a width on either side of c. In the example they are
                // (1600,-200,0) and (1000,-200,0), and x3 and x4 lift them by d.
                CVector3D x1 = c + xDir * (width / 2);
                CVector3D x2 = c - xDir * (width / 2);
                CVector3D x3 = x2 + d;
                CVector3D x4 = x1 + d;


                CVector3D yDir = matRot * new CVector3D(0, -1, 0);
                CVector3D y1 = c + yDir * (depth / 2);
                CVector3D y2 = c - yDir * (depth / 2);
                CVector3D y3 = y2 + d;
                CVector3D y4 = y1 + d;

                // The two triangles (x1,x2,x3) and (x3,x4,x1) together cover the vertical quad;
                // the y pair is built the same way.
                xTris = new Triangle3d[]
                {
                    new Triangle3d(x1.ToPoint3D(), x2.ToPoint3D(), x3.ToPoint3D()),
                    new Triangle3d(x3.ToPoint3D(), x4.ToPoint3D(), x1.ToPoint3D()),
                };
                yTris = new Triangle3d[]
                {
                    new Triangle3d(y1.ToPoint3D(), y2.ToPoint3D(), y3.ToPoint3D()),
                    new Triangle3d(y3.ToPoint3D(), y4.ToPoint3D(), y1.ToPoint3D()),
                };

                // The visitor is created once and appends every reported triangle to
                // ceilingTriangles, so the triangles of all tops end up in one flat list.
                MelbeMex.MTpro.PovRay.ObjDumper.TriangleVisitor visitor = null;
                foreach (CMegaObj3D elem in elemList)
                {
                    CMegaObj3D solid = elem;
                    if (visitor == null)
                    {
                        visitor = (p1, p2, p3) =>
                        {
                            Triangle3d t = new Triangle3d(p1, p2, p3);
                            ceilingTriangles.Add(t);
                        };
                    }

                    MelbeMex.MTpro.PovRay.ObjDumper.VisitTriangles(solid, visitor, 1, false);
                }
            }


            // segmentsW come from the width probe and segmentsD from the depth probe. The macro is
            // left unchanged when neither probe hits a top.
            var segmentsW = GetIntersectionSegments(xTris, ceilingTriangles, deadZone);
            var segmentsD = GetIntersectionSegments(yTris, ceilingTriangles, deadZone);

            if (segmentsW.Count == 0 && segmentsD.Count == 0)
                return;

            ApplySpecialForms(segmentsW, segmentsD, pos, mac, ods);
        }

        /// <summary>
        /// The broad phase pairs each probe triangle with each ceiling triangle whose padded boxes
        /// intersect. For each pair, the line where the two planes meet is clipped to both
        /// triangles, and the overlap of the two clipped pieces becomes a segment.
        /// </summary>
        private static List<Line3d> GetIntersectionSegments(Triangle3d[] xTris, List<Triangle3d> ceilingTriangles, double dbg_scale)
        { 
            List<Tuple<Triangle3d, Triangle3d>> intersecting = new List<Tuple<Triangle3d, Triangle3d>>();
            foreach (Triangle3d tri in xTris)
            {
                foreach (Triangle3d tri2 in ceilingTriangles)
                {
                    if (tri.GetAdjustedBox().intersects(tri2.GetAdjustedBox()))
                    {
                        intersecting.Add(new Tuple<Triangle3d, Triangle3d>(tri, tri2));
                    }
                }
            }

            List<Line3d> segments = new List<Line3d>();

            foreach (Tuple<Triangle3d, Triangle3d> tri in intersecting)
            {
                Plane xp = tri.Item1.GetPlane();
                Plane p2 = tri.Item2.GetPlane();

                CVector3D i1 = new CVector3D(), i2 = new CVector3D();
                // Intersect fills i1 and i2. MakeLine uses i1 as the point and i2 as the
                // direction, giving a long line through i1.
                if (xp.Intersect(p2, ref i1, ref i2))
                {
                    // A fresh line is built for each Clip call, because Clip moves the end points
                    // of its argument in place through ref.
                    Line3d l1 = MakeLine(i1, i2);
                    Line3d xl = tri.Item1.Clip(l1);
                    Line3d x2 = null;
                    if (xl != null)
                    {
                        Line3d l2 = MakeLine(i1, i2);
                        Line3d xl2 = tri.Item2.Clip(l2);
                        if (xl2 != null)
                        {
                            x2 = GetIntersection(MakeLine(i1, i2), xl, xl2);
                        }
                    }
                    if (x2 != null)
                        segments.Add(x2);
                }
            }

            // After subdividing and removing duplicates, a segment is dropped when any other
            // segment comes within EPS_SMALL of the vertical probe from its centre to 5000 below.
            // Where segments overlap in plan, the lower one survives.
            LineUtils.SubdivideSegments(segments);
            LineUtils.RemoveDuplicates(segments);
            segments.RemoveAll(s =>
            {
                var c = s.GetCenter();
                var c2 = c + new CPoint3D(0, 0, -5000);
                var probe = new Line3d(c, c2);

                foreach (Line3d s2 in segments)
                {
                    if (s == s2) continue;
                    if (s2.GetShortestDistanceBetweenLines(probe) < Compare.EPS_SMALL)
                        return true;
                }
                return false;
            });

            LineUtils.JoinSegments(segments);
            return segments;
        }

        /// <summary>
        /// Equality uses Linei.Equals, and the hash is the truncated hash of an IndexEdge built
        /// from the two end indices.
        /// </summary>
        private class LineiEqualityComparer : IEqualityComparer<Linei>
        {
            public bool Equals(Linei x, Linei y)
            {
                return x.Equals(y);
            }

            public int GetHashCode(Linei obj)
            {
                return (int)new ElvoRix.Locator.IndexEdge(obj.a, obj.b).hash;
            }
        }


        /// <summary>
        /// Trikotnik v treh dimenzijah.
        /// </summary>
        private class Triangle3d
        {
            /// <summary>
            /// a, b and c are public, but the box and plane are cached on first use. Changing a
            /// corner afterwards leaves those caches unchanged.
            /// </summary>
            public CPoint3D a, b, c;

            private Box3 box;
            private Plane plane;

            public Triangle3d(CPoint3D a, CPoint3D b, CPoint3D c)
            {
                this.a = a;
                this.b = b;
                this.c = c;
            }

            public Plane GetPlane()
            {
                if (plane != null)
                    return plane;


                // The normal comes from the two edge vectors taken from c, is unitised, and the
                // plane is anchored at a.
                CVector3D n = ((a - c) * (b - c)).CreateUnitVector();

                plane = new Plane(n, a);

                return plane;
            }

            public Box3 GetAdjustedBox()
            {
                if (box != null)
                    return box;

                box = new Box3();
                box.update(a);
                box.update(b);
                box.update(c);
                // Any box extent equal to zero grows by DELTA, half of ten times EPS. This lets
                // flat or axis-aligned triangles, such as the vertical probes, still register box
                // overlaps.
                double DELTA = (Compare.EPS * 10 / 2);
                CVector3D adjust = new CVector3D(
                    Compare.IsEqual(box.w, 0) ? DELTA : 0,
                    Compare.IsEqual(box.h, 0) ? DELTA : 0,
                    Compare.IsEqual(box.d, 0) ? DELTA : 0
                );
                box.expand(adjust);

                return box;
            }

            /// <summary>
            /// Clips the line against three planes, each containing one edge and the face normal.
            /// The line is changed in place, and the method returns null only when all three
            /// Plane.Clip calls return false.
            /// </summary>
            public Line3d Clip(Line3d line)
            {
                CVector3D n1 = GetPlane().n;
                CPoint3D midpoint = (a + b + c) * (1.0 / 3);
                bool clippedAB, clippedBC, clippedCA;

                {
                    Plane cuttingPlane = new Plane(((b.ToVector3D() - a.ToVector3D()).CreateUnitVector() * n1).CreateUnitVector(), a);
                    CVector3D v = (midpoint - a).CreateUnitVector();
                    // If the edge plane's normal points away from the centroid it is negated, so
                    // all three planes face the triangle's interior.
                    if (cuttingPlane.n % v < 0)
                        cuttingPlane = new Plane(-cuttingPlane.n, a);

                    clippedAB = cuttingPlane.Clip(ref line.a, ref line.b);
                }
                {
                    Plane cuttingPlane = new Plane(((c.ToVector3D() - b.ToVector3D()).CreateUnitVector() * n1).CreateUnitVector(), b);
                    CVector3D v = (midpoint - b).CreateUnitVector();
                    if (cuttingPlane.n % v < 0)
                        cuttingPlane = new Plane(-cuttingPlane.n, b);

                    clippedBC = cuttingPlane.Clip(ref line.a, ref line.b);
                }
                {
                    Plane cuttingPlane = new Plane(((a.ToVector3D() - c.ToVector3D()).CreateUnitVector() * n1).CreateUnitVector(), c);
                    CVector3D v = (midpoint - c).CreateUnitVector();
                    if (cuttingPlane.n % v < 0)
                        cuttingPlane = new Plane(-cuttingPlane.n, c);

                    clippedCA = cuttingPlane.Clip(ref line.a, ref line.b);
                }

                if (!clippedAB && !clippedBC && !clippedCA)
                    return null;

                return line;
            }
        }

        /// <summary>
        /// Holds an unordered pair of indices. The constructor sorts it so a &lt;= b, and Equals
        /// sorts both sides again because the fields are public.
        /// </summary>
        public class Linei : IEquatable<Linei>
        {
            public int a;
            public int b;

            public Linei(int a, int b)
            {
                this.a = a;
                this.b = b;

                Order();
            }

            void Order()
            {
                if (b < a)
                {
                    int t = a;
                    a = b;
                    b = t;
                }
            }

            public bool Equals(Linei other)
            {
                Order();
                other.Order();

                return a == other.a && b == other.b;
            }

            /// <summary>
            /// a goes in the upper 32 bits and b in the lower ones. Example: Linei(5,2) is stored
            /// as a=2, b=5, with hash (2&lt;&lt;32)|5 = 8589934597.
            /// </summary>
            public long hash => ((long)a) << 32 | (b & 0xffffffff);
        }

        public class Line3d
        {
            public CPoint3D a;
            public CPoint3D b;

            public Line3d() { }

            public Line3d(CPoint3D a, CPoint3D b)
            {
                this.a = a;
                this.b = b;
            }

            /// <summary>
            /// The end points are p minus and plus n times offset, so the segment is centred on p.
            /// </summary>
            public Line3d(CPoint3D p, CVector3D n, double offset)
            {
                this.a = (p.ToVector3D() - n * offset).ToPoint3D();
                this.b = (p.ToVector3D() + n * offset).ToPoint3D();
            }

            /// <summary>
            /// True when at least two coordinates differ, so a segment that runs along a single
            /// axis is not slant. Example: (0,0,0)-(5,0,3) is slant.
            /// </summary>
            public bool IsSlant()
            {
                bool x = !Compare.IsEqual(this.a.x, this.b.x);
                bool y = !Compare.IsEqual(this.a.y, this.b.y);
                bool z = !Compare.IsEqual(this.a.z, this.b.z);
                return (x && y) || (x && z) || (y && z);
            }

            public double GetLength()
            {
                return (this.b - this.a).GetLength();
            }

            public void Swap()
            {
                CPoint3D p = a;
                a = b;
                b = p;
            }

            /// <summary>
            /// Finds the closest points of the two segments, measured from b and other.b toward a
            /// and other.a, with both parameters clamped to 0..1. An exactly zero denominator, as
            /// for parallel segments, falls back to parameters 0.
            /// </summary>
            public double GetShortestDistanceBetweenLines(Line3d other)
            {
                CPoint3D P1 = this.a;
                CPoint3D P2 = this.b;
                CPoint3D P3 = other.a;
                CPoint3D P4 = other.b;

                CVector3D v1 = P1 - P2;
                CVector3D v2 = P3 - P4;

                CVector3D w24 = P2 - P4;

                double a = v1 % v1;
                double b = v1 % v2;
                double c = v2 % v2;
                double d = v1 % w24;
                double e = v2 % w24;
                double denominator = a * c - b * b;

                double sc = denominator == 0 ? 0 : (b * e - c * d) / denominator;
                double tc = denominator == 0 ? 0 : (a * e - b * d) / denominator;

                sc = Clamp(sc, 0, 1);
                tc = Clamp(tc, 0, 1);

                var pc = P2 + v1 * sc;
                var qc = P4 + v2 * tc;

                return pc.DistanceToPoint(qc);
            }

            /// <summary>
            /// a is checked before b. The method returns null when p is within EPS_SMALL of neither
            /// end point.
            /// </summary>
            public CPoint3D Other(CPoint3D p)
            {
                if (this.a.DistanceToPoint(p) < Compare.EPS_SMALL)
                    return this.b;
                else if (this.b.DistanceToPoint(p) < Compare.EPS_SMALL)
                    return this.a;
                else
                    return null;
            }

            public bool Touches(CPoint3D p)
            {
                return this.a.DistanceToPoint(p) < Compare.EPS_SMALL ||
                    this.b.DistanceToPoint(p) < Compare.EPS_SMALL;
            }

            /// <summary>
            /// common receives l.a when it touches this segment, otherwise l.b.
            /// </summary>
            public bool Touches(Line3d l, ref CPoint3D common)
            {
                if (Touches(l.a))
                {
                    common = l.a;
                    return true;
                }

                if (Touches(l.b))
                {
                    common = l.b;
                    return true;
                }

                return false;
            }

            public bool Touches(Line3d l)
            {
                if (Touches(l.a) || Touches(l.b))
                    return true;

                return false;
            }

            public Linei ToLinei(Nodify3d nodify)
            {
                return new Linei(nodify.GetNode(a), nodify.GetNode(b));
            }

            /// <summary>
            /// Replaces this segment with the two far ends once it shares an end point with l.
            /// Example: (0,0,0)-(1,0,0) merged with (1,0,0)-(3,0,0) gives (0,0,0)-(3,0,0).
            /// </summary>
            public bool Merge(Line3d l)
            {
                CPoint3D common = null;
                if (!this.Touches(l, ref common))
                    return false;

                CPoint3D a = this.Other(common);
                CPoint3D b = l.Other(common);

                this.a = a;
                this.b = b;

                return true;
            }

            /// <summary>
            /// Projects P onto the segment, clamps the parameter to 0..1 and returns the distance
            /// to that point.
            /// </summary>
            public double GetShortestDistanceToPoint(CPoint3D P)
            {
                CPoint3D P0 = this.a;
                CPoint3D P1 = this.b;


                var v = P - P0;
                var w = P1 - P0;

                var c1 = v % w;
                var c2 = w % w;
                var b = c1 / c2;
                b = Clamp(b, 0, 1);
                var Pb = P0 + w * b;

                var x = P - Pb;

                return x.GetLength();
            }

            static double Clamp(double val, double min, double max)
            {
                return Math.Max(min, Math.Min(max, val));
            }

            public CPoint3D GetCenter()
            {
                return (a + b) * 0.5;
            }
            public CVector3D GetDir()
            {
                return (this.b - this.a).CreateUnitVector();
            }

            public string fmt(double v)
            {
                return PovRay.Utils.fmt(v);
            }

            /// <summary>
            /// reduce drops the given dimension from each end point, and the text is in the
            /// well-known-text LINESTRING form.
            /// </summary>
            public string AsLineString(int excludedDimension)
            {
                CPoint2D a = ElvoRix.Locator.Utils.reduce(this.a, excludedDimension);
                CPoint2D b = ElvoRix.Locator.Utils.reduce(this.b, excludedDimension);

                return "LINESTRING(" + fmt(a.x) + " " + fmt(a.y) + ", " + fmt(b.x) + " " + fmt(b.y) + ")";
            }
        }

        private partial class HeightAction : IAutoSpecialFormsAction
        {
            /// <summary>
            /// Accepts exactly one segment that is not slant.
            /// </summary>
            public bool CanHandle(List<Line3d> segments, MTproMacro mac, SegmentDirection direction)
            {
                return segments.Count == 1 && !segments[0].IsSlant();
            }
        }
        /// <summary>
        /// Uses the list with more segments. When both hold exactly one, W is used unless one of
        /// them is slant, in which case the slant one is used, W first. Other ties, such as 2 and
        /// 2, fall to segmentsD.
        /// </summary>
        private static bool ApplySpecialForms(List<Line3d> segmentsW, List<Line3d> segmentsD, CPoint3D mpos, MTproMacro mac, double ods)
        { 
            assertAutoSpecialFormsActions();

            List<Line3d> line;
            if (segmentsW.Count > segmentsD.Count)
            {
                line = segmentsW;
            }
            else if (segmentsW.Count < segmentsD.Count)
            {
                line = segmentsD;
            }
            else if (segmentsW.Count == 1)
            {
                if (!segmentsW[0].IsSlant() && !segmentsD[0].IsSlant())
                {
                    line = segmentsW;
                }
                else
                {
                    line = segmentsW[0].IsSlant() ? segmentsW : segmentsD;
                }
            }
            else
            {
                line = segmentsW.Count > segmentsD.Count ? segmentsW : segmentsD;
            }

            SegmentDirection vDir = (line == segmentsW) ? SegmentDirection.W : SegmentDirection.D;
            foreach(var x in line)
            {
                // The chosen segments are lowered by ods in place, so the caller's list objects
                // are changed too.
                x.a.z -= ods;
                x.b.z -= ods;
            }

            // Only the first action whose CanHandle accepts the segments runs, and the method
            // returns true. If none accepts them it returns false.
            foreach (IAutoSpecialFormsAction action in autoSpecialFormsActions)
            {
                if (!action.CanHandle(line, mac, vDir))
                    continue;

                action.Handle(line, mac, mpos);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Filled lazily on first use. The order of the Add calls is the order in which
        /// ApplySpecialForms tries the actions, with HeightAction first.
        /// </summary>
        private static List<IAutoSpecialFormsAction> autoSpecialFormsActions = new List<IAutoSpecialFormsAction>();
        private static void assertAutoSpecialFormsActions()
        {
            if (autoSpecialFormsActions.Count > 0)
                return;

            autoSpecialFormsActions.Add(new HeightAction());
            autoSpecialFormsActions.Add(new Var2H2Action());
            autoSpecialFormsActions.Add(new Var3H2Action());
            autoSpecialFormsActions.Add(new Var5H2Action());
            autoSpecialFormsActions.Add(new Var10H2Action());
        }

        static Line3d MakeLine(CVector3D pt, CVector3D n)
        {
            // The segment reaches 10000 times n on each side of pt.
            return new Line3d(pt.ToPoint3D(), n, 10000);
        }

        /// <summary>
        /// Both clipped pieces lie on the original line, and original.a is the far end of the long
        /// MakeLine segment. So distances from it order points along the line, and each piece is
        /// swapped in place to run from near to far. Example: pieces at 100..300 and 250..400
        /// overlap at 250..300, a segment of length 50. The method returns null when the pieces do
        /// not overlap or the overlap is shorter than EPS_SMALL.
        /// </summary>
        static Line3d GetIntersection(Line3d original, Line3d clip1, Line3d clip2)
        {
            CPoint3D reference = original.a;
            CVector3D dir = original.b - reference;
            double min1 = (clip1.a - reference).GetLength();
            double max1 = (clip1.b - reference).GetLength();
            if (max1 < min1)
            {
                clip1.Swap();

                double tmp = min1;
                min1 = max1;
                max1 = tmp;
            }
            double min2 = (clip2.a - reference).GetLength();
            double max2 = (clip2.b - reference).GetLength();
            if (max2 < min2)
            {
                clip2.Swap();

                double tmp = min2;
                min2 = max2;
                max2 = tmp;
            }

            if (min1 > max2 || max1 < min2)
                return null;
            if (min2 > max1 || max2 < min1)
                return null;
            double min = Math.Max(min1, min2);
            double max = Math.Min(max1, max2);

            if (max < min)
                return null;

            dir = dir.CreateUnitVector();
            CPoint3D a = reference + dir * min;
            CPoint3D b = reference + dir * max;
            Line3d i = new Line3d(a, b);
            if (i.GetLength() < Compare.EPS_SMALL)
                return null;
            return i;
        }
    }
}
