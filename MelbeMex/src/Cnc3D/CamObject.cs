/*
 * Works out which single machining feature a part's recognised faces describe, for a part with
 * known length, width and thickness. Process tries a lamello slot first, from planes tagged "LW",
 * "LD" and "WD". Otherwise it groups the planes whose normal z is exactly +1 or -1, and merges
 * each group into one plane through JoinPolygon. JoinPolygon uses Nodify to give matching
 * endpoints shared indices, builds a convex hull, and removes the merged planes from this list.
 * Feature builders then run in a fixed order, each ending Process once it sets Pocket or Nut. The
 * result lands in the public Lamello, Pocket or Nut field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AlsaZo;

using VelraLin;
using static Cnc3D.Cnc;

namespace Cnc3D
{
    /// <summary>
    /// A list of traverse objects for one part; the Plane items in it are searched, merged and
    /// removed by the methods below.
    /// </summary>
    public class CamObject : List<TraverseObj>
    {
        /// <summary>
        /// Part length, width and thickness. Length and width are the x and y extents used for
        /// origins and centre tests; thickness turns top-side heights into depths.
        /// </summary>
        double elemLen;
        double elemWid;
        double elemThk;

        /// <summary>
        /// Only Mat1key is read, as the material key for every router lookup.
        /// </summary>
        ElvoRix.EInfo einfo;

        /// <summary>
        /// Results filled by Process and its helpers; callers read whichever one was set.
        /// </summary>
        public MtcZaga Nut;
        public MtcKontura Pocket;
        public MtcLamello Lamello;

        /// <summary>
        /// Copies the items of the given list into this list; the passed list itself is not kept.
        /// </summary>
        public CamObject (List<TraverseObj> list, double l, double w,double t, ElvoRix.EInfo info)
        {
            elemLen = l;
            elemWid = w;
            elemThk = t;
            einfo = info;

            foreach (var e in list)
            {
                Add (e);
            }
        }

        /// <summary>
        /// Gives coordinates that coincide within ElvoRix.Compare.EPS one shared integer index, so
        /// edges from different planes can be matched by their end indices.
        /// </summary>
        public class Nodify
        {
            NetTopologySuite.Geometries.GeometryFactory factory;

            /// <summary>
            /// Holds one point per distinct index; idx is the next index to hand out, so indices
            /// run 0, 1, 2 in order of first sight.
            /// </summary>
            NetTopologySuite.Index.Quadtree.Quadtree<NetTopologySuite.Geometries.Point> tree;
            int idx;

            public Nodify (NetTopologySuite.Geometries.GeometryFactory factory)
            {
                this.factory = factory;
                tree = new NetTopologySuite.Index.Quadtree.Quadtree<NetTopologySuite.Geometries.Point>();
                idx = 0;
            }

            /// <summary>
            /// Returns the index of a stored point closer than EPS to c, or stores c under a new
            /// index. For example, the first call returns 0, a call with a point within EPS of it
            /// also returns 0, and a call with a distant point returns 1. When several stored
            /// points are near, the first one the query yields wins.
            /// </summary>
            public int add(NetTopologySuite.Geometries.Coordinate c)
            {
                NetTopologySuite.Geometries.Envelope envelope = new NetTopologySuite.Geometries.Envelope(c);
                // The quadtree only returns items whose stored envelope meets the query envelope,
                // so the search box is widened to catch neighbours within EPS.
                envelope.ExpandBy(ElvoRix.Compare.EPS * 2);

                foreach (NetTopologySuite.Geometries.Point item in tree.Query(envelope))
                {
                    if (c.Distance(item.Coordinate) < ElvoRix.Compare.EPS)
                    {
                        return (int)item.UserData;
                    }
                }

                NetTopologySuite.Geometries.Point p = factory.CreatePoint(c);
                p.UserData = idx++;

                // The stored point is indexed by its widened envelope rather than as a bare point,
                // so later queries near its edge still meet it.
                tree.Insert(envelope, p);

                return idx - 1;
            }
        }

        /// <summary>
        /// Tolerance equality used by Distinct in JoinPolygon. Two points count as equal when
        /// closer than EPS, so the relation is not transitive, and which of a chain of near points
        /// survives depends on their order.
        /// </summary>
        public class CoordinateEqualityComparer : IEqualityComparer<NetTopologySuite.Geometries.Coordinate>
        {
            public bool Equals(NetTopologySuite.Geometries.Coordinate x, NetTopologySuite.Geometries.Coordinate y)
            {
                return x.Distance(y) < ElvoRix.Compare.EPS;
            }

            public int GetHashCode(NetTopologySuite.Geometries.Coordinate obj)
            {
                // All points share one hash, so points closer than EPS always meet in Equals and
                // Distinct keeps only one of them.
                return 0;
            }
        }

        /// <summary>
        /// Projects a 3D point onto the 2D plane that drops one axis, keeping the dropped value in
        /// Z so Make3D can restore it. For example, index 0 turns (1, 2, 3) into (2, 3, 1). An
        /// index other than 0, 1 or 2 gives null.
        /// </summary>
        public static NetTopologySuite.Geometries.Coordinate Make2D(CPoint3D v, int componentToRemove)
        {
            switch (componentToRemove)
            {
                case 0: return new NetTopologySuite.Geometries.CoordinateZ(v.y, v.z, v.x);
                case 1: return new NetTopologySuite.Geometries.CoordinateZ(v.x, v.z, v.y);
                case 2: return new NetTopologySuite.Geometries.CoordinateZ(v.x, v.y, v.z);
                default: return null;
            }
        }

        /// <summary>
        /// Inverse of Make2D for the same index: with index 0, (2, 3, 1) gives back (1, 2, 3).
        /// Index 2 is the identity; other values give null.
        /// </summary>
        public static CPoint3D Make3D(NetTopologySuite.Geometries.Coordinate v, int componentToRemove)
        {
            switch (componentToRemove)
            {
                case 0: return new CPoint3D(v.Z, v.X, v.Y);
                case 1: return new CPoint3D(v.X, v.Z, v.Y);
                case 2: return new CPoint3D(v.X, v.Y, v.Z);
                default: return null;
            }
        }

        /// <summary>
        /// Merges coplanar planes into planeList[0]. Their edge endpoints are projected to 2D, and
        /// each edge's original contour item and entity is recorded under its pair of endpoint
        /// indices. The convex hull of all endpoints is then rebuilt as the new contour. A hull
        /// edge that matches a recorded curved edge reuses that item; every other hull edge becomes
        /// a straight line. Planes after the first are removed from this list.
        /// </summary>
        Plane JoinPolygon(List<Plane> planeList)
        {
            var coords = new List<NetTopologySuite.Geometries.Coordinate>();

            // The sign of the first plane's original area is kept so the merged contour can be
            // given the same orientation.
            double area0 = planeList[0].Kontura.Area;

            // The normal component at this index is dropped by Make2D and restored by Make3D, so
            // every plane in the list is projected the same way.
            int componentToRemove = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(planeList[0].Normal);

            // A fixed precision model with scale 1 / EPS snaps hull coordinates to a grid of step
            // EPS; if EPS were 0.001 the scale would be 1000.
            var factory = new NetTopologySuite.Geometries.GeometryFactory(new NetTopologySuite.Geometries.PrecisionModel(1.0 / ElvoRix.Compare.EPS));
            Nodify nodify = new Nodify(factory);

            var konturaEntityDict = new Dictionary<ElvoRix.Locator.IndexEdge, Tuple<MtcKonturaData, CTraverseObject>> ();

            foreach (var pl in planeList)
            {
                for (int i = 0; i < pl.Kontura.Items.Count; i++)
                {
                    var kontura = pl.Kontura.Items[i];

                    var c1 = Make2D(kontura.PntStart, componentToRemove);
                    var c2 = Make2D(kontura.PntEnd, componentToRemove);

                    int index1 = nodify.add(c1);
                    int index2 = nodify.add(c2);

                    // Edges that map to the same index pair overwrite each other, so the last
                    // plane's edge wins.
                    konturaEntityDict[new ElvoRix.Locator.IndexEdge(index1, index2)] = Tuple.Create(kontura, pl.Entities[i]);

                    coords.Add(c1);
                    coords.Add(c2);
                }
            }

            // Duplicate endpoints shared by adjacent edges are dropped before the hull is built.
            coords = coords.Distinct(new CoordinateEqualityComparer()).ToList();

            var ch = new NetTopologySuite.Algorithm.ConvexHull(coords.ToArray(), factory);

            // Each line string produced from the hull is read below as one edge from its first two
            // coordinates.
            var p = new ElvoRix.MTpro.Locator.LineStringExtractor(factory);
            p.Filter(ch.GetConvexHull());

            // The recorded items and entities in the dictionary are still referenced, so clearing
            // the first plane does not lose the ones reused below.
            planeList[0].Kontura.Items.Clear();
            planeList[0].Entities.Clear();

            foreach (NetTopologySuite.Geometries.LineString line in p)
            {
                var c1 = line.Coordinates[0];
                var c2 = line.Coordinates[1];

                // Hull corners go through the same Nodify, so a corner that coincides with an
                // original endpoint gets that endpoint's index and the edge can be looked up.
                int index1 = nodify.add(c1);
                int index2 = nodify.add(c2);

                var index = new ElvoRix.Locator.IndexEdge(index1, index2);
                Tuple<MtcKonturaData, CTraverseObject> classicKontura = null;
                if (konturaEntityDict.ContainsKey(index))
                {
                    classicKontura = konturaEntityDict[index];
                }

                // A new hull edge, or a recorded edge whose radius is zero, is written as a
                // straight line between the hull corners lifted back to 3D.
                if (classicKontura == null || classicKontura.Item1.r == 0)
                {
                    var p1 = Make3D(c1, componentToRemove);
                    var p2 = Make3D(c2, componentToRemove);

                    planeList[0].Kontura.AddLine(p1, p2);
                    planeList[0].Entities.Add(new CLin3D(p1, p2));
                }
                else
                {
                    // A recorded curved edge is reused with its original item and entity, so the
                    // arc survives the merge.
                    planeList[0].Kontura.Items.Add(classicKontura.Item1);
                    planeList[0].Entities.Add(classicKontura.Item2);
                }
            }

            // Starts at 1: the first plane holds the merged result and stays in the list.
            for (int i = 1; i < planeList.Count; i++)
            {
                Remove(planeList[i]);
            }

            double areaN = planeList[0].Kontura.Area;

            // A negative product means the orientation flipped; for example, area0 = 5 and areaN =
            // -7 give -35, so the contour is reversed.
            if (area0 * areaN < 0)
            {
                planeList[0].Kontura.Reverse();
                // Entities are rebuilt from the reversed items as straight lines only. Any item
                // whose radius does not round to zero at five decimals raises a message box first.
                planeList[0].Entities.Clear();
                foreach (var it in planeList[0].Kontura.Items)
                {
                    if (it.r.Round(5) != 0)
                    {
                        MessageBox.Show("Internal message: Possible error on PolygonJoin");
                    }

                    planeList[0].Entities.Add(new CLin3D(it.PntStart, it.PntEnd));
                }
            }

            return planeList[0];
        }

        /// <summary>
        /// Returns null for no planes and the plane itself for one. For several planes it merges
        /// them, then also merges each group of other planes in this list that share a normal whose
        /// z is not exactly ±1.
        /// </summary>
        Plane PrepareBasePlane(List<Plane> planes)
        {
            if (planes.Count == 0) return null;

            if (planes.Count == 1)
            {
                return planes[0];
            }

            var basePlane = JoinPolygon(planes);

            // Normals are de-duplicated by exact component values, so normals that differ only by
            // rounding form separate groups.
            var distinctOnPlaneList = this.Where(p => p is Plane && Math.Abs(((Plane)p).Normal.z) != 1)
                .Select(pl => ((Plane)pl).Normal).DistinctBy(n => new {n.x, n.y, n.z }).ToList();

            foreach (var currN in distinctOnPlaneList)
            {
                var tmpList = this.Select(p => p as Plane).Where(pl => pl != null && pl.Normal == currN).ToList();

                if (tmpList.Count > 1) JoinPolygon(tmpList);
            }

            return basePlane;
        }

        /// <summary>
        /// Runs the feature search in order: lamello, then the features allowed by which horizontal
        /// faces exist. With both faces it tries a side pocket, then a side nut. With one face it
        /// tries an open side pocket, a pocket that requires a "Pocket" plane, a nut, and finally a
        /// pocket without that requirement.
        /// </summary>
        public void Process()
        {
            if (CreateLamello()) return;

            // Normals are compared exactly with 1 and -1, so slightly tilted faces fall outside
            // both groups.
            var zPlusPlane = this.Select(p => p as Plane).Where(pl => pl != null && pl.Normal.z == 1).ToList();
            var zMinusPlane = this.Select(p => p as Plane).Where(pl => pl != null && pl.Normal.z == -1).ToList();
            if (zMinusPlane.Count == 0 && zPlusPlane.Count == 0)
            {
                return;
            }

            Plane zPlusP = PrepareBasePlane(zPlusPlane);
            Plane zMinusP = PrepareBasePlane(zMinusPlane);

            if (zMinusP != null && zPlusP != null)
            {
                CreateSidePocket();
                if (Pocket != null) return;
                CreateSideNut(zPlusP, zMinusP);
            }
            else if (zPlusP != null)
            {
                CreateOpenSidePocket();
                if (Pocket != null) return;

                // Top depth is measured down from the upper surface; for example, thickness 18 and
                // a face at z = 10 give depth 8.
                double depth = elemThk - zPlusP.Bpt.z;

                CreatePocket(zPlusP, depth, Sides.TOP, true);
                if (Pocket != null) return;

                CreateNut(zPlusP, depth, Sides.TOP);
                if (Nut != null) return;

                CreatePocket(zPlusP, depth, Sides.TOP, false);
            }
            else if (zMinusP != null)
            {
                CreateOpenSidePocket();
                if (Pocket != null) return;

                // For the bottom face, the height of the face above z = 0 is itself the depth.
                double depth = zMinusP.Bpt.z;
                CreatePocket(zMinusP, depth, Sides.BOT, true);

                if (Pocket != null) return;

                CreateNut(zMinusP, depth, Sides.BOT);
                if (Nut != null) return;

                CreatePocket(zMinusP, depth, Sides.BOT, false);
            }
        }

        /// <summary>
        /// Uses the planes tagged "Pocket", merged if there are several, and moves their contour
        /// into the local XY frame of its side face. An open contour is replaced by its first
        /// parsed loop, rounded to two decimals; a closed contour is used as it is.
        /// </summary>
        void CreateSidePocket()
        {
            Plane sidePocket = null;

            var sidePockets = this.Select(p => p as Plane).Where(pl => pl != null && pl.SubData != null
                && pl.SubData.PlaneType != null && pl.SubData.PlaneType == "Pocket").ToList();

            if (sidePockets.Count == 0) return;

            if (sidePockets.Count == 1) sidePocket = sidePockets[0];
            else sidePocket = JoinPolygon(sidePockets);

            sidePocket.Kontura.RebaseXY(sidePocket.Normal, GetOrigin(sidePocket.Normal));

            if (!sidePocket.Kontura.IsClosed())
            {
                var kl = sidePocket.Kontura.ParseKontura();
                Pocket = kl[0];
                Pocket.RoundCoordinates(2);
            }
            else
            {
                Pocket = sidePocket.Kontura;
            }

            Pocket.Side = Sides.SIDE;
            Pocket.Type = KonturaTypes.POCKET;
            Pocket.Corr = ToolCorrection.Right;

            var pocket = Pocket.GetPocketObject();
            // The router is sized by the pocket diameter, or by its width when the diameter is
            // zero; for example, Dia 0 and Wid 30 select by 30.
            Pocket.Tool = Settings.GetRouter(Settings.CuttingTool, einfo.Mat1key, (pocket.Dia == 0) ? pocket.Wid : pocket.Dia,
                pocket.Dep, RouterDirections.Right, false);
        }

        /// <summary>
        /// Uses only the first plane tagged "OpenSidePocket". Its contour is extended by a radius
        /// that is 10 unless the contour holds a point item, whose radius is then used.
        /// </summary>
        void CreateOpenSidePocket()
        {
            Plane openSidePocket = null;

            var openSidePockets = this.Select(p => p as Plane).Where(pl => pl != null && pl.SubData != null
                && pl.SubData.PlaneType != null && pl.SubData.PlaneType == "OpenSidePocket").ToList();

            if (openSidePockets.Count == 0) return;

            openSidePocket = openSidePockets[0];

            openSidePocket.Kontura.RebaseXY(openSidePocket.Normal, GetOrigin(openSidePocket.Normal));

            double r = 10.0;

            var zeroHole = openSidePocket.Kontura.Items.FirstOrDefault(k => k.type == MegaType.ePoint);
            if (zeroHole != null)
            {
                r = zeroHole.r;
            }

            openSidePocket.Kontura.ExtendSideOpenPocket(r);

            Pocket = openSidePocket.Kontura;

            Pocket.Side = Sides.SIDE;
            Pocket.Type = KonturaTypes.OpenPocket;
            Pocket.Corr = ToolCorrection.Right;

            var pocket = Pocket.GetPocketObject();
            Pocket.Tool = Settings.GetRouter(Settings.CuttingTool, einfo.Mat1key, (pocket.Dia == 0) ? pocket.Wid : pocket.Dia,
                pocket.Dep, RouterDirections.Right, false);
        }

        /// <summary>
        /// With checkPlanePocket set, the method does nothing unless a plane of type "Pocket"
        /// exists, and in that case the result is always POCKET, never BRAZDA4. A contour of a
        /// single item, or one whose first loop starts at x = 0, y = 0, is skipped.
        /// </summary>
        void CreatePocket(Plane p, double dep, Sides side, bool checkPlanePocket)
        {
            if (p.Kontura.Items.Count == 1)
            {
                return;
            }

            bool hasPlanePocket = false;

            if (checkPlanePocket)
            {
                var sidePockets = this.Select(pln => pln as Plane).Where(pl => pl != null && pl.SubData != null
                    && pl.SubData.PlaneType != null && pl.SubData.PlaneType == "Pocket").ToList();
                if (sidePockets.Count == 0) return;

                hasPlanePocket = true;
            }

            // The depth is passed through MtcHole's vertical depth correction with the part
            // dimensions, and the corrected value replaces dep for the rest of the method.
            var h = new MtcHole(elemLen, elemWid, elemThk);
            h.dep = dep;
            h.CorrectVerHoleDep();
            dep = h.dep;

            var kl = p.Kontura.ParseKontura();

            if (kl.Count == 0) return;

            // Only the first parsed loop is checked; z is taken from each item itself, so any
            // height matches.
            var initialHole = kl[0].Items.FirstOrDefault(d => d.PntStart == new CPoint3D(0, 0, d.PntStart.z));
            if (initialHole != null)
            {
                return;
            }

            // Coordinates are rounded only when exactly two loops were parsed.
            if (kl.Count == 2) kl[0].RoundCoordinates(2);

            Pocket = kl[0];
            Pocket.Side = side;
            // Several loops without a "Pocket" plane give BRAZDA4; every other case gives POCKET.
            Pocket.Type = (kl.Count > 1 && !hasPlanePocket) ? KonturaTypes.BRAZDA4 : KonturaTypes.POCKET;

            // The contour is set to the pocket floor height: for example, a top pocket of depth 8
            // in an 18 thick part sits at z = 10, and a bottom pocket of depth 8 sits at z = 8.
            Pocket.SetAllZ(side == Sides.TOP ? elemThk - dep : dep);

            // A positive area is reversed so the contour ends with non-positive area, matching the
            // right-hand tool correction set next.
            if (Pocket.Area > 0)
            {
                Pocket.Reverse();
            }

            Pocket.Corr = ToolCorrection.Right;


            if (Pocket.Type == KonturaTypes.BRAZDA4)
            {
                // BRAZDA4 uses the formatting tool selected for size 25 and skips the corner
                // handling below.
                Pocket.Tool = Settings.GetRouter(Settings.FormattingToolCCW, einfo.Mat1key, 25, dep, RouterDirections.Right, false);
                return;
            }
            
            // This call may change Type, so the POCKET test further down sees the updated value.
            Pocket.SetOpenPocketType();

            var pkt = Pocket.GetPocketObject();

            // The smaller side of the pocket limits the tool size used for automatic router
            // selection.
            var msd = Math.Min(pkt.Len, pkt.Wid);
            var router = Cnc.Settings.Routers[Cnc.Settings.CuttingTool];
            if (Cnc.Settings.CuttingToolAutoSelect)
                router = Cnc.Settings.GetRouter(Cnc.Settings.CuttingTool, einfo.Mat1key, msd, pkt.Dep, RouterDirections.Right, false);

            var radius = Pocket.GetCornerRadius();
            // The router is reselected for the corner diameter only when that diameter is under 80
            // percent of the smaller side. For example, sides 100 and 60 with radius 10 give 20 <
            // 48, so a router for 20 is chosen.
            if (Cnc.Settings.CuttingToolAutoSelect && radius > 0 && 2 * radius < 0.8 * msd)
                router = Cnc.Settings.GetRouter(router.Key, einfo.Mat1key, 2 * radius, pkt.Dep, RouterDirections.Right, false);

            // Square corners get corner holes of size 0. Corners tighter than the router, for
            // example radius 3 with router diameter 10, get holes of 6 and have their radius
            // enlarged to 5.
            if (Pocket.Type == KonturaTypes.POCKET)
            {
                if (radius == 0)
                {
                    Pocket.CreateCornerHoles(0);
                }
                else if (radius < router.Dia / 2.0)
                {
                    Pocket.CreateCornerHoles(2.0 * radius);
                    Pocket.ChangeCornerRadius(router.Dia / 2.0);
                }
            }

            Pocket.Tool = router;
        }

        /// <summary>
        /// Maps each of the four horizontal axis normals to the part corner used as the local
        /// origin for that side. Any other normal shows a message and returns (0, 0, 0).
        /// </summary>
        CPoint3D GetOrigin(CVector3D normal)
        {
            var p = new CPoint3D(0, 0, 0);

            if (normal == new CVector3D(1, 0, 0)) p = new CPoint3D(elemLen, 0, 0);
            else if (normal == new CVector3D(-1, 0, 0)) p = new CPoint3D(0, elemWid, 0);
            else if (normal == new CVector3D(0, -1, 0)) p = new CPoint3D(0, 0, 0);
            else if (normal == new CVector3D(0, 1, 0)) p = new CPoint3D(elemLen, elemWid, 0);
            else MessageBox.Show(string.Format("Check custom plane! N = {0}", normal));

            return p;
        }

        /// <summary>
        /// Builds a nut cut into a side face between the top and bottom faces. The nut width H is
        /// the height difference of the two faces, and the depth D is the parallel distance between
        /// the top face's two longest straight edges. The edge lying in a vertical plane is the nut
        /// line.
        /// </summary>
        void CreateSideNut(Plane zp, Plane zm)
        {
            double H = Math.Abs(zp.Bpt.z - zm.Bpt.z);

            var lines = zp.Entities.Select(l => l as CLin3D).Where(l => l != null)
                .OrderByDescending(l => l.GetLength()).Take(2).ToArray();

            if (lines.Length < 2)
            {
                return;
            }

            // A NaN distance stops the method without setting Nut.
            double D = lines[0].ParallelDistanceTo(lines[1]);

            if (double.IsNaN(D))
            {
                return;
            }

            var verticalPlanes = this.Select(e => e as Plane).Where(e => e != null && e.Normal.z == 0).ToArray();

            CLin3D line = null;
            CLin3D outsideNutLine = null;

            var vp = verticalPlanes.FirstOrDefault(p => p.IncludesLine(lines[0]));
            if (vp != null)
            {
                line = lines[0];
                outsideNutLine = lines[1];
            }
            else
            {
                vp = verticalPlanes.FirstOrDefault(p => p.IncludesLine(lines[1]));
                if (vp != null)
                {
                    line = lines[1];
                    outsideNutLine = lines[0];
                }
                else
                {
                    return;
                }
            }

            // The nut line is reversed before use, and a line shorter than 61 yields no nut.
            line.Reverse();

            if (line.GetLength() < 61) return;

            Nut = new MtcZaga(elemThk);
            Nut.Type = ZagaTypes.NUT;
            Nut.Side = Sides.SIDE;

            Nut.Wid = H;
            Nut.Corr = ToolCorrection.No;
            Nut.Dep = D;

            // Both ends are raised by H / 2; for example, faces at z = 12 and z = 4 give H = 8 and
            // a rise of 4.
            Nut.PntStart = line.pntStart + new CPoint3D(0, 0, H / 2);
            Nut.PntEnd = line.pntEnd + new CPoint3D(0, 0, H / 2);

            // An end counts as closed when some vertical plane contains the matching end of the
            // other, non-reversed long edge.
            Nut.ClosedStart = verticalPlanes.FirstOrDefault(plane => plane.IncludesPoint(outsideNutLine.pntStart)) != null;
            Nut.ClosedEnd = verticalPlanes.FirstOrDefault(plane => plane.IncludesPoint(outsideNutLine.pntEnd)) != null;
        }

        /// <summary>
        /// Refines the nut found by IsNut on the face contour. Straight edges longer than 40 that
        /// lie in another plane are nut lines; shorter ones in another plane mark closing planes.
        /// Two nut lines give NUT along the one nearer the part centre, one gives FALZ, and none
        /// gives OPEN_FALZ.
        /// </summary>
        void CreateNut(Plane p, double dep, Sides side)
        {
            var d1 = 40.0;

            CLin3D nutLine0 = null;
            CLin3D nutLine1 = null;
            CLin3D innerLine = null;

            Plane closedPlane0 = null;
            Plane closedPlane1 = null;

            if (p.Kontura.IsNut(out Nut))
            {
                //find first the nut main line and second - any other horizontal line that has other side plane. 
                var isNutLine1 = true;
                foreach (var e in p.Entities)
                {
                    if (e is CLin3D)
                    {
                        var line = e as CLin3D;
                        var lineLength = line.pntStart.DistanceToPoint(line.pntEnd);

                        var pln = this.FirstOrDefault(px => px != p && px is Plane && (px as Plane).IncludesLine(line)) as Plane;

                        if (lineLength > d1 && pln != null)
                        {
                            // nutLine1 is overwritten by each later long edge, so with three or
                            // more it holds the last one.
                            if (nutLine0 == null) nutLine0 = line; else nutLine1 = line;
                        }

                        if (lineLength <= d1 && pln != null)
                        {
                            if (isNutLine1)
                            {
                                closedPlane0 = pln;
                                isNutLine1 = false;
                            }
                            else
                            {
                                // Likewise closedPlane1 ends up as the last short edge's plane
                                // after the first.
                                closedPlane1 = pln;
                            }
                        }
                    }
                }

                Nut.Side = side;
                Nut.Dep = dep;

                if (nutLine0 != null && nutLine1 != null)
                {
                    Nut.Type = ZagaTypes.NUT;

                    var basePoint = new CPoint3D(elemLen / 2, elemWid / 2, 0);
                    if (nutLine0.PntCenter().DistanceToPoint(basePoint) <= nutLine1.PntCenter().DistanceToPoint(basePoint))
                    {
                        innerLine = nutLine0;
                    }
                    else
                    {
                        innerLine = nutLine1;
                    }

                    // Top-side nuts run opposite to the line direction, while bottom-side nuts
                    // follow it.
                    if (Nut.Side == Sides.TOP)
                    {
                        Nut.PntStart = innerLine.pntEnd.Clone();
                        Nut.PntEnd = innerLine.pntStart.Clone();
                    }
                    else if (Nut.Side == Sides.BOT)
                    {
                        Nut.PntStart = innerLine.pntStart.Clone();
                        Nut.PntEnd = innerLine.pntEnd.Clone();
                    }

                    Nut.Corr = ToolCorrection.Right;
                }
                else if (nutLine0 != null && nutLine1 == null)
                {
                    Nut.Type = ZagaTypes.FALZ;
                    innerLine = nutLine0;

                    if (Nut.Side == Sides.TOP)
                    {
                        Nut.PntStart = innerLine.pntEnd.Clone();
                        Nut.PntEnd = innerLine.pntStart.Clone();
                    }
                    else if (Nut.Side == Sides.BOT)
                    {
                        Nut.PntStart = innerLine.pntStart.Clone();
                        Nut.PntEnd = innerLine.pntEnd.Clone();
                    }

                    Nut.Corr = ToolCorrection.Right;
                }
                else if (nutLine0 == null && nutLine1 == null)
                {
                    Nut.Type = ZagaTypes.OPEN_FALZ;

                    // The open rebate keeps the ends from IsNut, shifted by half the width along
                    // DirWid on top and against it on the bottom, with the ends swapped on top.
                    var ps = Nut.PntStart.Clone();
                    var pe = Nut.PntEnd.Clone();
                    var dir = Nut.DirWid.Clone();

                    if (Nut.Side == Sides.TOP)
                    {
                        Nut.PntStart = pe + (Nut.Wid / 2) * dir;
                        Nut.PntEnd = ps + (Nut.Wid / 2) * dir;
                    }
                    else if (Nut.Side == Sides.BOT)
                    {
                        Nut.PntStart = ps + (Nut.Wid / 2) * (-dir);
                        Nut.PntEnd = pe + (Nut.Wid / 2) * (-dir);
                    }

                    Nut.Corr = ToolCorrection.Right;
                }

                // A zero-length result clears Nut, so Process goes on to the next builder.
                if (Nut.Len == 0)
                {
                    Nut = null;
                    return;
                }

                if (closedPlane0 != null)
                {
                    Nut.ClosedStart = closedPlane0.IncludesPoint(Nut.PntStart);
                    Nut.ClosedEnd = closedPlane0.IncludesPoint(Nut.PntEnd);
                }

                if (closedPlane1 != null)
                {
                    // The second closing plane can only turn an end from open to closed, never
                    // back.
                    if (!Nut.ClosedStart) Nut.ClosedStart = closedPlane1.IncludesPoint(Nut.PntStart);
                    if (!Nut.ClosedEnd) Nut.ClosedEnd = closedPlane1.IncludesPoint(Nut.PntEnd);
                }
            }
        }

        /// <summary>
        /// Returns false without setting Lamello unless planes tagged "LW", "LD" and "WD" exist and
        /// the "LW" contour has exactly four items. A tagged item that is not a Plane also counts
        /// as missing.
        /// </summary>
        bool CreateLamello()
        {
            var plW = this.FirstOrDefault(p => p.SubData != null && p.SubData.PlaneType != null
                && p.SubData.PlaneType == "LW") as Plane;
            if (plW == null) return false;

            var plD = this.FirstOrDefault(p => p.SubData != null && p.SubData.PlaneType != null
                && p.SubData.PlaneType == "LD") as Plane;
            if (plD == null) return false;

            var plWD = this.FirstOrDefault(p => p.SubData != null && p.SubData.PlaneType != null
                && p.SubData.PlaneType == "WD") as Plane;
            if (plWD == null) return false;

            if (plW.Kontura.Count != 4) return false;

            Lamello = new MtcLamello();
            Lamello.Id = string.Format("{0}_{1}", plW.SubData.Eid, plW.SubData.Index);
            Lamello.MatKey = plW.SubData.MatKey;

            var kd = plW.Kontura[0];
            // The centre is the midpoint between the starts of items 0 and 2, which are opposite
            // corners of the four-item contour.
            var c1 = new CVector3D(kd.x1, kd.y1, kd.z1);

            kd = plW.Kontura[2];
            var c2 = new CVector3D(kd.x1, kd.y1, kd.z1);

            CVector3D vC = 0.5 * (c1 + c2);

            kd = plW.Kontura[1];
            var p3 = kd.PntStart.ToVector3D();

            CVector3D tmp = (p3 - c1).CreateUnitVector();
            Lamello.AngC = tmp.AngleOfVector_XY();

            // AngC is the XY direction from the first corner to the start of item 1, in degrees
            // rounded to four places.
            Lamello.AngC = MtConvert.RadToDeg(tmp.AngleOfVector_XY()).Round(4);

            var vN = plW.Normal;

            // A vertical normal gives a tilt of 90; any other normal gives its angle to its own XY
            // projection. The tilt is negated when the normal points down.
            if (Math.Abs(vN.z) == 1)
            {
                Lamello.AngA = 90;
            }
            else
            {
                Lamello.AngA = vN.AngleDegTo(new CVector3D(vN.x, vN.y, 0).CreateUnitVector());
            }

            if (vN.z < 0) Lamello.AngA = -Lamello.AngA;

            double d0 = plWD.Kontura[0].PntStart.DistanceToPoint(plWD.Kontura[0].PntEnd);
            double d1 = plWD.Kontura[1].PntStart.DistanceToPoint(plWD.Kontura[1].PntEnd);
            // Depth is the longer of the first two "WD" items, rounded to two decimals, and the
            // centre is moved that far along the normal.
            Lamello.dep = Math.Round(Math.Max(d0, d1), 2);

            CVector3D vCenter = vC + Lamello.dep * vN;
            Lamello.PntCenter = vCenter.ToPoint3D();

            if (Math.Abs(vN.z) == 1)
            {
                // On a horizontal face, the angles 0, 180, 90 and -90 are switched by comparing ym
                // with half the width or xm with half the length. For example, AngC 0 with ym
                // above half the width becomes 180.
                if (Lamello.AngC == 0 && Lamello.ym > elemWid / 2)
                {
                    Lamello.AngC = 180;
                }
                else if (Lamello.AngC == 180 && Lamello.ym <= elemWid / 2)
                {
                    Lamello.AngC = 0;
                }
                else if (Lamello.AngC == 90 && Lamello.xm <= elemLen / 2)
                {
                    Lamello.AngC = 270;
                }
                else if (Lamello.AngC == -90 && Lamello.xm > elemLen / 2)
                {
                    Lamello.AngC = 90;
                }
            }
            else
            {
                // On a tilted face, AngC is the normal's rounded XY angle plus 90.
                Lamello.AngC = Math.Round(MtConvert.RadToDeg(vN.AngleOfVector_XY()));
                Lamello.AngC += 90;
            }

            // One wrap step brings AngC into 0 to 360: -90 becomes 270 and 370 becomes 10.
            if (Lamello.AngC >= 360)
            {
                Lamello.AngC -= 360;
            }
            else if (Lamello.AngC < 0)
            {
                Lamello.AngC += 360;
            }

            return true;
        }
    }
}
