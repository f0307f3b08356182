/*
 * Finds joints between surfaces that belong to different element nodes. The constructor transforms
 * each adf's points by its ecs, turns them into surfaces and groups surfaces that overlap within a
 * tolerance. It projects each group to 2D by dropping one coordinate and intersects the surface
 * polygons in pairs. Intersections of area at least 1 become candidates keyed by the pair of node
 * paths, and touching candidates for the same pair are merged. Each candidate is then filtered by
 * connector material and size, trimmed by Remesh and Remesh2, and split along short parallel
 * segment pairs before Joint objects are added to Joints. The static fields are read during
 * construction, so they must be set before a locator is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoRix.MTpro;
using AlsaZo;
using System.IO;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Algorithm.Distance;
using ElvoRix.MTpro.Locator;
using System.Windows.Forms;

namespace ElvoRix.Locator
{
    /// <summary>
    /// This class finds joining surfaces based on nodes.
    /// </summary>
    public class JointLocator
    {
        /// <summary>
        /// Returns the configured connector tolerance widened by Compare.EPS_SMALL, or 0.001 when
        /// the setting is zero, negative or NaN. The !(val &gt; 0) form catches NaN because every
        /// comparison with NaN is false. The constructor uses the result as the overlap tolerance
        /// when grouping surfaces.
        /// </summary>
        public static double GetAllowedTolerance()
        {
            double val = MelbeMex.Global.SettingsMTpro.ConnectorAllowedTolerance;
            if(!(val > 0))
            {
                return 0.001;
            }
            else
            {
                return val + Compare.EPS_SMALL;
            }
        }
        /// <summary>
        /// Skips joints of invalid size whose surfaces are not coplanar.
        /// </summary>
        public static bool skipNonCoplanarJointsOfInvalidSize = true;
        /// <summary>
        /// The minimum size that joints are expected to have.
        /// </summary>
        public static double minimumJointSize = 9;
        /// <summary>
        /// Turns on and off the invalid joint size check.
        /// </summary>
        public static bool checkJointSizes = true;
        /// <summary>
        /// The minimum size of joints between surfaces that are not coplanar.
        /// </summary>
        public static double minimumJointSizeAuto = 12;
        /// <summary>
        /// Turns Remesh2 on and off.
        /// </summary>
        public static bool Remesh2Enabled = true;
        /// <summary>
        /// Option used by Remesh2.
        /// </summary>
        public static Remesh2Option remeshOption = Remesh2Option.IgnoreRounding;

        /// <summary>
        /// Chooses what Remesh2 does once the minimum bounding rectangle of an intersection is
        /// known.
        /// </summary>
        public enum Remesh2Option
        {
            /// <summary>
            /// This option is based on edges on the MBR.
            /// It will attempt to clip, but if it fails, original geometry will be returned
            /// </summary>
            ClipRounding, 
            /// <summary>
            /// Returns the minimum bounding rectangle.
            /// </summary>
            IgnoreRounding
        }
        /// <summary>
        /// Classifies an element node by the material of its first connector. The constructor uses
        /// this only to decide whether the minimum size check applies.
        /// </summary>
        private enum ConnectorInfo
        {
            HasNoConnectors,
            HasOnlyVConnectors,
            HasOtherConnectors
        }
        /// <summary>
        /// A pending joint. X is the 2D intersection and Exclude is the dropped coordinate index,
        /// which is passed on to Joint.buildCycles. MaxDistance comes from the overlap group and is
        /// compared with EPS_SMALL to recognise pairs that are not coplanar.
        /// </summary>
        private class JointCandidate
        {
            public Surface A { get; set; }
            public Surface B { get; set; }
            public Geometry X { get; set; }
            public int Exclude { get; set; }
            public double MaxDistance { get; set; }
        }
        /// <summary>
        /// The detected Joints.
        /// </summary>
        public List<Joint> Joints { get; set; }

        /// <summary>
        /// When true, candidates go through trySplitBySegments; otherwise each candidate becomes
        /// one Joint as it is.
        /// </summary>
        private bool splitBySegments = true;
        /// <summary>
        /// Segments longer than this are not considered as split edges.
        /// </summary>
        private double maxSplitSegmentLength = 25;
        /// <summary>
        /// Largest allowed distance from the first endpoint of a segment to either endpoint of its
        /// partner.
        /// </summary>
        private double maxSplitSegmentDistance = 25;
        /// <summary>
        /// Remesh only trims an end piece whose depth along the long axis is below this value.
        /// </summary>
        private double maxJointTrimDistance = 30;

        /// <summary>
        /// Keyed by the two node paths in sorted order joined by "_", so a pair maps to the same
        /// key whichever surface comes first.
        /// </summary>
        private Dictionary<string, List<JointCandidate>> jointCandidates;
        /// <summary>
        /// Creates the locator and resolves the 'Joints' property as it create the list.
        /// </summary>
        /// <param name="nodes">May be null.</param>
        public JointLocator(List<ElementNode> nodes, List<CAdf> adfList)
        {
            Joints = new List<Joint>();
            // The transform overwrites each adf.pnt_lst entry in place. The caller's adf objects
            // are left in transformed coordinates, and passing the same list to a second locator
            // would transform them again.
            foreach (var adf in adfList)
            {
                for (int i = 0; i < adf.pnt_lst.Length; i++)
                {
                    adf.pnt_lst[i] = adf.ecs * adf.pnt_lst[i];
                }
            }
            List<Surface> flattenedSurfaces = new List<Surface>();
            // When nodes is given, it is indexed in step with adfList and must have at least as
            // many entries. Node i owns every surface produced from adf i.
            for (int i = 0; i < adfList.Count; i++)
                flattenedSurfaces.AddRange(Utils.toSurfaces(adfList[i], nodes != null ? nodes[i] : null, false));

            List<OverlappingSurfaces> overlappingSurfacesGroup = new List<OverlappingSurfaces>();
            jointCandidates = new Dictionary<string, List<JointCandidate>>();
            double eps = GetAllowedTolerance();
            // Greedy grouping: each surface joins the first existing group whose add accepts it
            // within eps, otherwise it starts a new group. A surface ends up in exactly one group,
            // and the grouping depends on the order of the surfaces.
            foreach (var surface in flattenedSurfaces)
            {
                if (overlappingSurfacesGroup.Count == 0)
                {  
                    overlappingSurfacesGroup.Add(new OverlappingSurfaces(surface));
                } 
                else
                {
                    bool found = false;
                    foreach (var group in overlappingSurfacesGroup)
                    {
                        if (group.add(surface, eps))
                        { 
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        overlappingSurfacesGroup.Add(new OverlappingSurfaces(surface));
                    }
                }
            }
            // A scale of 1/Compare.EPS rounds every coordinate produced by Intersection and
            // Difference to a grid of Compare.EPS.
            var factory = new GeometryFactory(new PrecisionModel(1.0 / Compare.EPS));
            foreach (var group in overlappingSurfacesGroup)
            {
                List<Surface> surfaces = group.Surfaces;
                var plane = surfaces[0].plane;
                // One index is computed from the first surface's normal and used for the whole
                // group, so every surface of the group is projected into the same 2D frame.
                int componentToRemove = Utils.getMaxAbsComponentIndex(plane.n);
                for (int i = 0; i < surfaces.Count; i++)
                {
                    for (int j = i + 1; j < surfaces.Count; j++)
                    {
                        var sa = surfaces[i];
                        var sb = surfaces[j];
                        // Surfaces of the same element node are never paired with each other;
                        // nodes are compared by reference.
                        if (object.ReferenceEquals(sa.ElementNode, sb.ElementNode))
                            continue;

                        var ga = surfaceToPolygon(factory, sa, componentToRemove);
                        var gb = surfaceToPolygon(factory, sb, componentToRemove);
                        // A geometry exception for one pair only skips that pair.
                        try
                        {
                            // Intersection can return a mixed collection that holds lines or
                            // points where edges only touch. ExtractPolygons strips these so that
                            // only polygon parts remain.
                            var x = ga.Intersection(gb);
                            if(x is GeometryCollection && !(x is MultiPolygon))
                            {
                                x = ExtractPolygons(factory, x);
                            }
                            // Results that are not areal, or whose projected area is below 1, are
                            // dropped. For example, two surfaces sharing only an edge produce a
                            // line and are skipped.
                            if (x == null || x.IsEmpty || (!(x is Polygon) && !(x is MultiPolygon)) || x.Area < 1)
                                continue;

                            // Poly on each surface keeps the polygon from the last pair that
                            // produced a candidate.
                            sa.Poly = ga;
                            sb.Poly = gb;
                            AppendJointCandidate(sa, sb, x, componentToRemove, group.MaxDistance);
                        }
                        catch { }
                    }
                }
            }
            // Material cache handed to GetConnectorInfo and keyed by material guid.
            Dictionary<string, MelbeMex.Material> matRef = new Dictionary<string, MelbeMex.Material>();
            foreach (var group in jointCandidates.Values)
            {
                foreach (var candidate in group)
                {
                    var sa = candidate.A;
                    var sb = candidate.B;
                    Geometry x = candidate.X;
                    int exclude = candidate.Exclude;

                    try
                    {
                        //Joint.GetT takes greater length of X's 
                        //and uses that as the t-value, we compare that
                        //to some constant overall, so we have to remove
                        //some spurious geometries. Remesh2 can be used
                        //to remove most of these geometries.
                        double t = Joint.GetT(x);
                        var infoA = GetConnectorInfo(sa.ElementNode, matRef);
                        var infoB = GetConnectorInfo(sb.ElementNode, matRef);

                        // skip means skipping the minimum size check, not dropping the candidate.
                        // The check runs only when at least one side has non-V connectors. Two
                        // nodes without connectors, only-V with only-V, and no-connectors with
                        // only-V all bypass it.
                        bool skip = false;
                        if(infoA == ConnectorInfo.HasNoConnectors && infoB == ConnectorInfo.HasNoConnectors)
                        {
                            skip = true;
                        }
                        else if(infoA == ConnectorInfo.HasOtherConnectors || infoB == ConnectorInfo.HasOtherConnectors)
                        {
                            skip = false;
                        }
                        else if(infoA == ConnectorInfo.HasOnlyVConnectors || infoB == ConnectorInfo.HasOnlyVConnectors)
                        {
                            skip = true;
                        }

                        // Example: t = 8 with one side having non-V connectors fails 8 < 9, so the
                        // candidate is dropped.
                        if (!skip && checkJointSizes && t < minimumJointSize)
                            continue;
                        
                        // This check ignores connectors. A pair from a group with MaxDistance
                        // above EPS_SMALL, meaning the surfaces are not in one plane, needs t of
                        // at least minimumJointSizeAuto. For example, t = 10 passes the first
                        // check but 10 < 12 drops it.
                        if (checkJointSizes && skipNonCoplanarJointsOfInvalidSize
                                    && t < minimumJointSizeAuto
                                    && candidate.MaxDistance > Compare.EPS_SMALL)
                            continue;

                        // Remesh runs before Remesh2. If either throws, x keeps the last value
                        // assigned, and the candidate still goes on to joint building, because the
                        // catch only ends this block.
                        x = Remesh(sa, sb, x, factory);
                        if (Remesh2Enabled)
                        {
                            x = Remesh2(sa, sb, x, factory);
                        }
                    }
                    catch { }

                    // A failure while splitting or building drops only this candidate.
                    try
                    {
                        if (splitBySegments)
                        {
                            trySplitBySegments(factory, x, sa, sb, exclude);
                        }
                        else
                        {
                            Joint joint = new Joint();
                            joint.SurfaceA = sa;
                            joint.SurfaceB = sb;
                            joint.x = x;
                            // The whole geometry, even a multipolygon, becomes a single joint on
                            // this path.
                            joint.buildCycles(x, exclude);
                            Joints.Add(joint);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Collects every connector under the node at full depth but classifies by the first one's
        /// material only. A material that is not a MaterialConnector, or one with any null or
        /// non-"V" entry in HolesElement1, counts as other connectors. A connector material whose
        /// entries are all "V", including an empty list, counts as only-V.
        /// </summary>
        private ConnectorInfo GetConnectorInfo(ElementNode node, Dictionary<string, MelbeMex.Material> matRef)
        {
            var conns = node.Filter<MTconnConnector>(conn => true, NodeObject.FilterOption.FullDepth);
            if(conns == null || conns.Count == 0)
            {
                return ConnectorInfo.HasNoConnectors;
            }

            // A null material guid is looked up as the empty string.
            string matGuid = conns[0].Mat.Value;
            if(matGuid == null)
            {
                matGuid = "";
            }

            MelbeMex.Material material = null;
            if (matRef.ContainsKey(matGuid))
            {
                material = matRef[matGuid];
            } 
            else
            {
                material = MelbeMex.Material.Create(matGuid, null, null, 0);
            }

            if(material is MelbeMex.MaterialConnector)
            {
                MelbeMex.MaterialConnector connMaterial = material as MelbeMex.MaterialConnector;
                for(int i = 0; i < connMaterial.HolesElement1.Count; i++)
                {
                    if(connMaterial.HolesElement1[i] == null
                        || connMaterial.HolesElement1[i].Type != "V")
                    {
                        return ConnectorInfo.HasOtherConnectors;
                    }
                }
                return ConnectorInfo.HasOnlyVConnectors;
            }
            else
            {
                return ConnectorInfo.HasOtherConnectors;
            }
            
        }

        /// <summary>
        /// Trims short end pieces of the intersection along its longest direction. First it finds
        /// the segment direction with the largest spread of coordinates, giving lineDir and the
        /// extent minProj..maxProj. Each segment perpendicular to it that lies strictly inside the
        /// extent and within maxJointTrimDistance of one end cuts off the geometry beyond it with
        /// Clip. Any cut makes the method recurse on the result, and it stops when a pass makes no
        /// cut.
        /// </summary>
        private Geometry Remesh(Surface sa, Surface sb, Geometry x, GeometryFactory factory)
        {
            var coords = x.Coordinates;
            LineStringExtractor le = new LineStringExtractor(factory);
            le.Filter(x);

            CVector2D lineDir = null;
            double lineMax = double.MinValue;
            double minProj = 0;
            double maxProj = 0;

            // Only the first two coordinates of each extracted line string define its direction.
            foreach(LineString ctl in le)
            {
                var ctlc = ctl.Coordinates;
                var ctlp1 = ctlc[0];
                var ctlp2 = ctlc[1];

                var dir = (ctlp2.ToPoint2D() - ctlp1.ToPoint2D()).CreateUnitVector();
                // A direction replaces the current best only when its spread is strictly larger,
                // so among equal spreads the first one found wins.
                double dif = Project(dir, coords, out double minProjT, out double maxProjT);
                if(dif > lineMax)
                {
                    lineMax = dif;
                    lineDir = dir;
                    minProj = minProjT;
                    maxProj = maxProjT;
                }
            }
            // Only segments parallel to perpDir, in either sense, are treated as cut lines.
            var perpDir = lineDir.PerpendicularCW();
            bool remeshed = false;
            foreach (LineString ctl in le)
            {
                var ctlc = ctl.Coordinates;
                var ctlp1 = ctlc[0];
                var ctlp2 = ctlc[1];

                var dir = (ctlp2.ToPoint2D() - ctlp1.ToPoint2D()).CreateUnitVector();
                if (dir == perpDir || dir == (-perpDir))
                {
                    // Only ctlp1 is projected, so lMin equals lMax: it is the segment's position
                    // along the long axis.
                    Project(lineDir, new[] { ctlp1 }, out double lMin, out double lMax);

                    // lr is the distance from the low end of the extent and rr the distance from
                    // the high end. Example: an extent of 0..40 with a segment at 5 gives lr = 5
                    // and rr = 35. Since 5 < 30 and 35 > EPS, the low side is clipped; 35 is not
                    // below 30, so the high side is not.
                    double lr = lMin - minProj;
                
                    if(lr > Compare.EPS &&
                        lr < maxJointTrimDistance &&
                        maxProj - lMax > Compare.EPS)
                    {
                        // dxl points toward the low end and dyl along the segment. The clip band
                        // therefore spans 1000 each way along the segment and 1000 beyond it.
                        var dxl = -lineDir * 1000;
                        var dyl = dir * 1000;
                        x = Clip(x, ctlp1, dxl, dyl, factory);
                        remeshed = true;
                    }

                    double rr = maxProj - lMax;
                    if(rr > Compare.EPS &&
                        rr < maxJointTrimDistance &&
                        lr > Compare.EPS)
                    {
                        var dxr = lineDir * 1000;
                        var dyr = dir * 1000;
                        x = Clip(x, ctlp1, dxr, dyr, factory);
                        remeshed = true;
                    }
                }
            }
            // The next pass recomputes the extent from the clipped geometry.
            if (remeshed)
                return Remesh(sa, sb, x, factory);
            return x;
        }

        /// <summary>
        /// Builds the minimum bounding rectangle of x's coordinates as a closed polygon.
        /// IgnoreRounding returns that rectangle in place of x. ClipRounding measures each vertex's
        /// distance from the rectangle outline, finds runs of vertices lying off it, and removes
        /// each run of at least SURFACE_THRESHOLD vertices with RemoveRounding. If every vertex
        /// lies on the outline, x is returned unchanged.
        /// </summary>
        private Geometry Remesh2(Surface sa, Surface sb, Geometry x, GeometryFactory factory)
        {
            AlsaZo.CPoint2D[] mbrPoints = MelbeMex.MTpro.Locator.MinimumBoundingRectangle.GetMinimumBoundingRectangle(x.Coordinates);
            var coordinates = mbrPoints.Select(p => p.ToCoordinate()).ToList();
            // The first corner is repeated to close the ring, as CreatePolygon requires.
            coordinates.Add(mbrPoints[0].ToCoordinate());
            Polygon mbrPolygon = factory.CreatePolygon(coordinates.ToArray());

            if (remeshOption == Remesh2Option.ClipRounding)
            {
                var line1 = mbrPolygon.ExteriorRing;
                var points = x.Coordinates.Select(c => factory.CreatePoint(c)).ToArray();
                // Drops the final coordinate, which closes the ring by repeating the first.
                points = points.Take(points.Length - 1).ToArray();
                double[] distances = new double[points.Length];

                int idx = 0;

                bool distancesAreZero = false;
                bool[] whatAmI = new bool[distances.Length];
                foreach (var p in points)
                {
                    distances[idx++] = line1.Distance(p);
                    whatAmI[idx - 1] = false;
                    // The flag ends true as soon as one vertex lies farther than EPS_SMALL from
                    // the outline. When it stays false, x already lies on its rectangle and is
                    // returned as is.
                    distancesAreZero |= distances[idx -  1] > Compare.EPS_SMALL;
                }
                if (!distancesAreZero)
                    return x;

                const int SURFACE_THRESHOLD = 5;
                // Each pass takes the first unmarked off-outline vertex, widens it to its span
                // with GetSpan and marks the span. The loop ends once no off-outline vertex is
                // left unmarked.
                while (true)
                {
                    int unmarkedBegin = -1;
                    for(int i = 0; i < distances.Length; i++)
                    {
                        if(!whatAmI[i] && distances[i] > Compare.EPS_SMALL)
                        {
                            unmarkedBegin = i;
                            break;
                        }
                    }
                    if (unmarkedBegin == -1)
                        break;

                    // s and e are the on-outline vertices that bound the run on each side,
                    // wrapping past the end of the array.
                    GetSpan(unmarkedBegin, distances, out var s, out var e);
                    idx = s;
                    // count covers s to e inclusive, walking forward with wrap-around. Example:
                    // with 10 vertices, s = 8 and e = 2 visit 8, 9, 0, 1 and 2, so count is 5 and
                    // meets the threshold.
                    int count = 1;
                    while (idx != e)
                    {
                        whatAmI[idx] = true;
                        idx++;
                        count++;
                        if (idx >= whatAmI.Length)
                            idx = 0;
                    }
                    whatAmI[e] = true;

                    // RemoveRounding rebuilds x, while points and distances keep describing the
                    // original vertices.
                    if(count >= SURFACE_THRESHOLD)
                        x = RemoveRounding(mbrPoints, points, s, e, factory, x);
                }
            } 
            else if(remeshOption == Remesh2Option.IgnoreRounding)
            {
                return mbrPolygon;
            }
            return x;
        }

        /// <summary>
        /// Builds sides a-b and b-c of the rectangle and returns the longer one as mainSide. On
        /// equal lengths a-b stays main.
        /// </summary>
        private void OrderSides(CPoint2D a, CPoint2D b, CPoint2D c, 
            out LineString mainSide, out LineString otherSide, GeometryFactory factory)
        {
            mainSide = factory.CreateLineString(new Coordinate[] { a.ToCoordinate(), b.ToCoordinate() });
            otherSide = factory.CreateLineString(new Coordinate[] { b.ToCoordinate(), c.ToCoordinate() });
            if (otherSide.Length > mainSide.Length)
            {
                var temp = mainSide;
                mainSide = otherSide;
                otherSide = temp;
            }
        }

        /// <summary>
        /// Takes one long and one short side from each half of the rectangle (corners 0,1,2 and
        /// 2,3,0). The span endpoint closest to either short side becomes the snapped end, and the
        /// other end becomes start2. It then subtracts a rectangle that starts at start2 and runs
        /// one long-side length toward the snapped end, extending one long-side length to each side
        /// across the short direction.
        /// </summary>
        private Geometry RemoveRounding(CPoint2D[] mbrPoints, Point[] points, int start, int end,
                GeometryFactory factory, Geometry x)
        {
            OrderSides(mbrPoints[0], mbrPoints[1], mbrPoints[2],
                    out var line1, out var line2, factory);
            OrderSides(mbrPoints[2], mbrPoints[3], mbrPoints[0],
                    out var line1Prime, out var line2Prime, factory);

            var startP = points[start];
            var endP = points[end];

            double min = double.MaxValue;
            double dist;
            Point snapped = null;

            // Comparisons are strict, so on a tie the earlier check keeps its choice.
            if ((dist = line2.Distance(startP)) < min)
            {
                min = dist;
                snapped = startP;
            }
            if ((dist = line2.Distance(endP)) < min)
            {
                min = dist;
                snapped = endP;
            }
            if ((dist = line2Prime.Distance(startP)) < min)
            {
                min = dist;
                snapped = startP;
            }
            if ((dist = line2Prime.Distance(endP)) < min)
            {
                min = dist;
                snapped = endP;
            }
            // The end that was not chosen is found by reference comparison.
            var unsnapped = object.ReferenceEquals(snapped, endP) ? startP : endP;
            var start2 = unsnapped.Coordinate.ToPoint2D();
            var snap = snapped.Coordinate.ToPoint2D();

            var length = line1.Length;
            var longDir = MakeDir(line1);
            var shortDir = MakeDir(line2);

            // The vector points from start2 toward the snapped end, and longDir is flipped to
            // match it.
            var snapToUnsnap = (snap - start2).CreateUnitVector();
            if (snapToUnsnap.DotProduct(longDir) < 0)
                longDir *= -1;

            // The cut rectangle spans length on both sides of start2 along shortDir and length
            // ahead along longDir.
            Geometry rect = factory.CreatePolygon(new Coordinate[] { 
                (start2 + shortDir * length).ToCoordinate(),
                (start2 + shortDir * length + longDir * length).ToCoordinate(),
                (start2 - shortDir * length + longDir * length).ToCoordinate(),
                (start2 - shortDir * length).ToCoordinate(),
                (start2 + shortDir * length).ToCoordinate() }
            );
            
            return x.Difference(rect);
        }

        /// <summary>
        /// Unit direction from the first coordinate of the line to the second.
        /// </summary>
        private static CVector2D MakeDir(LineString line)
        {
            var l = line.Coordinates;
            return (l[1].ToPoint2D() - l[0].ToPoint2D()).CreateUnitVector();
        }

        /// <summary>
        /// Walks outward from check in both directions, wrapping at the array ends. Each walker
        /// stops at the first distance ≤ EPS_SMALL, and the walk also ends when the two walkers
        /// meet. Example: distances [0, 3, 4, 0] with check 1 stops at 0 on the left and at 3 on
        /// the right. If no vertex lies on the outline, the walkers meet and start equals end.
        /// </summary>
        private void GetSpan(int check, double[] distances, out int start, out int end)
        {
            int by1 = check;
            int by2 = check;
            start = by1;
            end = by2;
            bool whatHappened1 = true;
            bool whatHappened2 = true;
            while (whatHappened1 || whatHappened2)
            {
                if (whatHappened1)
                {
                    if (--by1 < 0)
                        by1 = distances.Length - 1;
                    if (distances[by1] <= Compare.EPS_SMALL)
                        whatHappened1 = false;
                }
                if (whatHappened2)
                {
                    if (++by2 >= distances.Length)
                        by2 = 0;
                    if (distances[by2] <= Compare.EPS_SMALL)
                        whatHappened2 = false;
                }

                if (by1 == by2)
                    break;
            }
            start = by1;
            end = by2;
        }

        /// <summary>
        /// Subtracts from x the rectangle with corners p ± dy and p ± dy + dx, a band centred on p
        /// along dy that extends from p in the direction of dx.
        /// </summary>
        private Geometry Clip(Geometry x, Coordinate p, CVector2D dx, CVector2D dy, GeometryFactory factory)
        {
            var ctlp1Point = p.ToPoint2D();

            var tempC = new Coordinate[] {
                    (ctlp1Point + dy).ToCoordinate(),
                    (ctlp1Point - dy).ToCoordinate(),
                    (ctlp1Point - dy + dx).ToCoordinate(),
                    (ctlp1Point + dy + dx).ToCoordinate(),
                    (ctlp1Point + dy).ToCoordinate()
            };
            var t = factory.CreatePolygon(tempC);
            return x.Difference(t);
        }

        /// <summary>
        /// Evaluates dir % v for each coordinate's position vector and returns the spread between
        /// the largest and smallest value. An empty array leaves min at MaxValue and max at
        /// MinValue.
        /// </summary>
        private double Project(CVector2D dir, Coordinate[] coords, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach(var coord in coords)
            {
                var p = coord.ToPoint2D();
                var v = p.ToVector2D();
                var projDist = dir % v;
                if (projDist < min)
                    min = projDist;
                if (projDist > max)
                    max = projDist;
            }
            return max - min;
        }

        /// <summary>
        /// Appends a candidate under the pair's key. When the key already exists, any two
        /// candidates whose geometries touch are merged: the union goes into the earlier one and
        /// the later one is removed. The scan restarts after each merge until no pair touches. A
        /// merged candidate keeps the earlier candidate's A, B, Exclude and MaxDistance. Touches
        /// holds only when the boundaries meet and the interiors do not intersect, so overlapping
        /// geometries stay separate.
        /// </summary>
        private void AppendJointCandidate(Surface a, Surface b, Geometry x, int exclude, double maxDistance)
        {
            string uidA = a.ElementNode.FullPath;
            string uidB = b.ElementNode.FullPath;
            string key = uidA.CompareTo(uidB) < 0 ? uidA + "_" + uidB : uidB + "_" + uidA;

            List<JointCandidate> value = null;
            var cand = new JointCandidate();
            if (!jointCandidates.ContainsKey(key))
            {
                value = new List<JointCandidate>();
                cand.A = a;
                cand.B = b;
                cand.X = x;
                cand.Exclude = exclude;
                cand.MaxDistance = maxDistance;
                value.Add(cand);
                jointCandidates[key] = value;
            }
            else
            {
                value = jointCandidates[key];
                cand.A = a;
                cand.B = b;
                cand.X = x;
                cand.Exclude = exclude;
                cand.MaxDistance = maxDistance;
                value.Add(cand);
                bool changed;
                do  
                {
                    changed = false;
                    for (int i = 0; i < value.Count - 1; i++)
                    {
                        var gx1 = value[i].X;
                        for (int j = i + 1; j < value.Count; j++)
                        {
                            var gx2 = value[j].X;
                            if(gx1.Touches(gx2))
                            {
                                value[i].X = gx1.Union(gx2);
                                value.RemoveAt(j);
                                // After the break, the outer loop's increment turns -1 into 0, so
                                // the scan restarts from the first candidate on the shortened
                                // list.
                                i = -1;
                                changed = true;
                                break;
                            }
                        }
                    }
                } while (changed);
            }
        }

        /// <summary>
        /// Collects polygon parts from a collection, flattening one level of nested multipolygons
        /// and dropping lines and points. Returns null when none is found, the polygon itself when
        /// there is one, and otherwise a multipolygon.
        /// </summary>
        private Geometry ExtractPolygons(GeometryFactory factory, Geometry x)
        {
            List<Polygon> polys = new List<Polygon>();
            for(int i = 0; i < x.NumGeometries; i++)
            {
                var geom = x.GetGeometryN(i);
                if (geom is Polygon)
                {
                    polys.Add(geom as Polygon);
                } 
                else if (geom is MultiPolygon)
                {
                    for(int j = 0; j < geom.NumGeometries; j++)
                    {
                        polys.Add(geom.GetGeometryN(j) as Polygon);
                    }
                }
            }
            if (polys.Count == 0)
                return null;
            if (polys.Count == 1)
                return polys[0];
            return factory.CreateMultiPolygon(polys.ToArray());
        }

        /// <summary>
        /// Pairs short, parallel, non-collinear segments of x that lie near each other. Where the
        /// point midway between a pair falls outside x, it cuts a strip between them. It then snaps
        /// vertices that lie near the strip edges onto them and keeps the result only if it is
        /// valid. Finally it adds one Joint per part of x.
        /// </summary>
        private void trySplitBySegments(GeometryFactory factory, Geometry x, Surface a, Surface b, int exclude)
        {
            LineStringExtractor le = new LineStringExtractor(factory);
            le.Filter(x);
            // With maxSplitSegmentLength at 25, a 30-long segment is removed here and cannot be
            // paired.
            le.RemoveAll(ls =>
            {
                return ls.Length > maxSplitSegmentLength;
            });

            List<LineString[]> candidates = new List<LineString[]>();
            if (le.Count > 1)
            {
                foreach (LineString ls1 in le)
                {
                    LineString other;
                    Predicate<LineString> tempPred = null;
                    // A LineString in UserData marks a segment that is already paired. Each
                    // segment is paired at most once, with the first match Find returns in
                    // extractor order.
                    if(!(ls1.UserData is LineString))
                    {
                        if (tempPred == null)
                        {
                            // The predicate captures the current ls1 and rejects segments that are
                            // already paired, identical to ls1 or lying on it.
                            tempPred = (LineString ls2) =>
                            {
                                if (ls2.UserData is LineString)
                                    return false;

                                bool areEqual = ls1.Equals(ls2) || AreCollinear(ls1, ls2);

                                if (areEqual)
                                {
                                    return false;
                                }

                                Coordinate p1a = ls1.Coordinates[0];
                                Coordinate p1b = ls1.Coordinates[1];
                                Coordinate p2a = ls2.Coordinates[0];
                                Coordinate p2b = ls2.Coordinates[1];

                                var dir1 = (p2(p1a) - p2(p1b)).CreateUnitVector();
                                var dir2 = (p2(p2a) - p2(p2b)).CreateUnitVector();

                                bool dirOk = dir1 == dir2 || dir1 == -dir2;
                                if (!dirOk)
                                    return false;

                                // Only ls1's first endpoint is measured against both endpoints of
                                // ls2. For example, parallel segments 20 apart pass and segments
                                // 30 apart fail.
                                bool distOk = Math.Min(p1a.Distance(p2a), p1a.Distance(p2b)) <= maxSplitSegmentDistance;
                                if (!distOk)
                                    return false;
                                return true;
                            };
                        }
                        other = le.Find(tempPred);
                        if (other != null)
                        {
                            candidates.Add(new LineString[] { ls1, other });
                            // The link is stored on both segments so that neither can be paired
                            // again.
                            ls1.UserData = other;
                            other.UserData = ls1;
                        }
                    }
                }
            }
            if (candidates.Count > 0)
            {
                // The larger envelope side sets the strip length, so the strip reaches across the
                // whole geometry.
                var max = Math.Max(x.EnvelopeInternal.Width, x.EnvelopeInternal.Height);
                var g = x;
                foreach (var line in candidates)
                {
                    var ls1 = line[0];
                    var ls2 = line[1];
                    var ls1m = (p2(ls1.Coordinates[0]) + p2(ls1.Coordinates[1])) * 0.5;
                    var ls2m = (p2(ls2.Coordinates[0]) + p2(ls2.Coordinates[1])) * 0.5;
                    var lsm = (ls1m + ls2m) * 0.5;

                    // g holds the geometry as it was before any cut. If the midpoint between the
                    // pair lies on or inside it, the pair does not face a gap and no cut is made.
                    if (!g.Intersects(factory.CreatePoint(new Coordinate(lsm.x, lsm.y))))
                    {
                        var ls1dir = getDir(ls1) * max;
                        // Unit vector perpendicular to the segments; the strip corners are offset
                        // by one unit along it from each midpoint.
                        var ls1dir90cw = ls1dir.PerpendicularCCW().CreateUnitVector();

                        var tempC = new Coordinate[] {
                                coord(ls1m + ls1dir + -ls1dir90cw),
                                coord(ls2m + ls1dir + ls1dir90cw),
                                coord(ls2m + -ls1dir + ls1dir90cw),
                                coord(ls1m + -ls1dir + -ls1dir90cw),
                                coord(ls1m + ls1dir + -ls1dir90cw)
                        };
                        var t = factory.CreatePolygon(tempC);
                            Geometry geom;
                            try
                            {
                                // The difference is taken from the current x, so accepted cuts
                                // from earlier pairs accumulate.
                                geom = x.Difference(t);
                            } 
                            catch
                            {
                                continue;
                            }
                            if(geom != null)
                            {
                                var ls1l = new NetTopologySuite.Geometries.LineSegment(coord(ls1m + ls1dir), coord(ls1m + -ls1dir));
                                var ls2l = new NetTopologySuite.Geometries.LineSegment(coord(ls2m + ls1dir), coord(ls2m + -ls1dir));

                                // Coordinates closer than 2 to either strip edge line are moved
                                // onto that line, with ls1's line tried first.
                                foreach (var geomc in geom.Coordinates)
                                {
                                    var pp = ls1l.Project(geomc);
                                    if (geomc.Distance(pp) < 2)
                                    {
                                        geomc.X = pp.X;
                                        geomc.Y = pp.Y;
                                    }
                                    else
                                    {
                                        pp = ls2l.Project(geomc);
                                        if (geomc.Distance(pp) < 2)
                                        {
                                           geomc.X = pp.X;
                                            geomc.Y = pp.Y;
                                        }
                                    }
                                }
                                // The cut is kept only if geom and each of its parts are valid and
                                // have positive area; otherwise x stays as it was before this
                                // pair.
                                bool valid = true;
                                if(geom.IsValid && geom.Area > 0)
                                {
                                    for(int i = 0; i < geom.NumGeometries; i++)
                                    {
                                        var part = geom.GetGeometryN(i);
                                        if (!part.IsValid || part.Area <= 0)
                                        {
                                            valid = false;
                                            break;
                                        }
                                    }
                                } 
                                else
                                {
                                    valid = false;
                                }
                                if (valid)
                                {
                                    x = geom;
                                }
                            }
                    }
                }
            }

            // Each part of the final x becomes its own Joint with the same surfaces and exclude
            // index; a single polygon gives one joint.
            for (int j = 0; j < x.NumGeometries; j++)
            {
                var joint = new Joint();
                joint.SurfaceA = a;
                joint.SurfaceB = b;
                joint.x = x.GetGeometryN(j);
                joint.buildCycles(x.GetGeometryN(j), exclude);
                Joints.Add(joint);
            }
        }

        /// <summary>
        /// Returns true when both endpoints of ls2 lie within EPS_SMALL of ls1 taken as a segment,
        /// so ls2 must lie on ls1 itself and not just on its extended line.
        /// </summary>
        private bool AreCollinear(LineString ls1, LineString ls2)
        {
            PointPairDistance distTest = new PointPairDistance();
            var c2 = ls2.Coordinates;
            DistanceToPoint.ComputeDistance(ls1,
                c2[0],
                distTest);
            if (!Compare.IsEqual(distTest.Distance, 0, Compare.EPS_SMALL))
            {
                return false;
            }
            DistanceToPoint.ComputeDistance(ls1,
                c2[1],
                distTest);
            if (!Compare.IsEqual(distTest.Distance, 0, Compare.EPS_SMALL))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the outline ring as the shell and each hole index list as a hole, in the order
        /// given.
        /// </summary>
        private Polygon _surfaceToPolygon(GeometryFactory factory, Surface s, int componentToRemove)
        {
            /*
             * INFO: Porque tirar uma componente?
             * Colocar alguns poligonos na mesma posição pode causar ambiguidade.
             * Por causa disso eles tiram uma coordenada e vao para o 2d.
             * A coordenada eles escolham pela melhor componente do normal.
             */
            LinearRing gs = reduce(factory, s.getOutlinePoints(), componentToRemove);
            LinearRing[] gh = null;
            if (s.getHoles() != null)
            {
                gh = new LinearRing[s.getHoles().Count];
                int i = 0;
                foreach (IndexList v in s.getHoles())
                {
                    gh[i++] = reduce(factory, s.getPoints(v), componentToRemove);
                }
            }
            return factory.CreatePolygon(gs, gh);
        }

        /// <summary>
        /// Reduces the outline and every hole to 2D rings, then picks the shell by envelope area
        /// rather than by which ring was the outline.
        /// </summary>
        private Polygon surfaceToPolygon(GeometryFactory factory, Surface s, int componentToRemove)
        {
            List<LinearRing> rings = new List<LinearRing>();
            rings.Add(reduce(factory, s.getOutlinePoints(), componentToRemove));
            if (s.getHoles() != null)
            {
                foreach (IndexList v in s.getHoles())
                {
                    rings.Add(reduce(factory, s.getPoints(v), componentToRemove));
                }
            }
            if (rings.Count == 0)
                return null;
            if (rings.Count == 1)
            {
                return factory.CreatePolygon(rings[0]);
            }
            // Sorts rings by envelope area in descending order. For example, envelopes of 100, 4
            // and 9 make the 100 ring the shell, followed by holes of 9 and 4.
            rings.Sort((p1, p2) => { return p2.EnvelopeInternal.Area.CompareTo(p1.EnvelopeInternal.Area); });
            LinearRing shell = rings[0];
            LinearRing[] holes = new LinearRing[rings.Count - 1];
            for(int i = 1; i < rings.Count; i++)
            {
                holes[i - 1] = rings[i];
            }
            return factory.CreatePolygon(shell, holes);
        }

        /// <summary>
        /// Drops one component from each 3D point and repeats the first coordinate at the end to
        /// close the ring for CreateLinearRing.
        /// </summary>
        private LinearRing reduce(GeometryFactory factory, CPoint3D[] points, int componentToRemove)
        {
            Coordinate[] c = new Coordinate[points.Length + 1]; 
            int i = 0;
            foreach (CPoint3D v in points)
            {
                c[i++] = reduce(v, componentToRemove);
            }
            c[i] = c[0];
            return factory.CreateLinearRing(c);
        }

        /// <summary>
        /// Unit direction from the first coordinate of the line string to the second.
        /// </summary>
        private CVector2D getDir(LineString ls)
        {
            return (p2(ls.Coordinates[1]) - p2(ls.Coordinates[0])).CreateUnitVector();
        }
        private CPoint2D p2(Coordinate c)
        {
            return new CPoint2D(c.X, c.Y);
        }
        private Coordinate coord(CPoint2D p)
        {
            return new Coordinate(p.x, p.y);
        }

        /// <summary>
        /// Projects the point through Utils.reduce and copies its x and y into a Coordinate.
        /// </summary>
        private Coordinate reduce(CPoint3D v, int componentToRemove)
        {
            CPoint2D p = Utils.reduce(v, componentToRemove);
            return new Coordinate(p.x, p.y);
        }
    }
}
