namespace ElvoRix.Locator {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.IO;

    using AlsaZo;
    using MelbeMex;
    using MelbeMex.MTpro.Locator;
    using NetTopologySuite.Geometries;

    using MTpro = ElvoRix.MTpro;

    using static AlsaZo.CPoint3DExtension;

    /// <summary>
    /// A joint is the intersection of two surfaces, having different
    /// representations and many other properties.
    /// 
    /// - points   : all points appearing in the intersection.
    /// - cycles   : all disjoint cycles describing the shape of the joint.
    /// - type     : a simple indication for regular joints or for corners.
    /// </summary>
    public class Joint {

        /// <summary>
        /// Indices stored in Cycles refer to positions in this list; buildCycles replaces it, so
        /// rings from an earlier build become invalid.
        /// </summary>
        public List<CPoint3D> points;

        public JointTypes Type { get; set; }
        public TwinTypes TwinType { get; set; }
        public Double TwinTypeSpacing { get; set; }
        public MTpro.JointNode Node { get; set; }

        /// <summary>
        /// The surfaces that are being joint by this joint.
        /// </summary>
        public Surface SurfaceA { get; set; }
        public Surface SurfaceB { get; set; }
        /// <summary>
        /// Flat intersection shape; GetT measures it, so it must be a closed ring whose last
        /// coordinate repeats the first.
        /// </summary>
        public Geometry x { get; set; }

        /// <summary>
        /// The cycles that constitute this joint.
        /// Usually a joint is given by a single cycle.
        /// Though it can map to several linear index cycles.
        /// </summary>
        public List<LinearIndexRing> Cycles { get; set; }

        /// <summary>
        /// The constructor for the joint.
        /// </summary>
        public Joint() {
            Type = JointTypes.Regular;
            TwinType = TwinTypes.Single;

            TwinTypeSpacing = 0;
        }

        public double GetT()
            => GetT(x);

        /// <summary>
        /// Width is the shortest side of the minimum bounding rectangle, e.g. a 100 by 8 seam gives
        /// 8.
        /// </summary>
        public static double GetT(Geometry x) {
            //Use the minimum bounding rectangle to find the width of a joint
            Coordinate[] cs = x.Coordinates;
            List<CPoint2D> points = new List<CPoint2D>();
            // The last coordinate is skipped because it closes the ring; counting it would repeat
            // the first point.
            for (int i = 0; i < cs.Length - 1; i++)
                points.Add(cs[i].ToPoint2D());

            var mbr = MinimumBoundingRectangle.GetMinimumBoundingRectangle(points);

            // Starts at the largest double so the first side always replaces it; an empty
            // rectangle returns double.MaxValue.
            var mint = double.MaxValue;

            for (int i = 0; i < mbr.Length; i++) {
                // Wraps around so the side from the last corner back to the first is also
                // measured.
                var j = (i + 1) % mbr.Length;
                var d = mbr[i].DistanceToPoint(mbr[j]);
                mint = Math.Min(d, mint);
            }

            return mint;
        }

        public void GetElementsInOrder(out MTpro.ElementNode primary, out MTpro.ElementNode secondary) {

            // Both surfaces are measured against the normal of SurfaceA's plane.
            var n = SurfaceA.plane.n.Clone();

            var adfA = SurfaceA.adf;
            var adfB = SurfaceB.adf;

            var primA = Utils.GetMaximumDistance(n, adfA.ecs.VectorZ);
            var primB = Utils.GetMaximumDistance(n, adfB.ecs.VectorZ);

            var a = SurfaceA.ElementNode;
            var b = SurfaceB.ElementNode;

            // The element whose Z axis gives the larger value becomes primary; on a tie SurfaceA
            // wins.
            if (primA < primB) {
                primary = b;
                secondary = a;
            }
            else {
                primary = a;
                secondary = b;
            }
        }

        /// <summary>
        /// Equality ignores order, so the same points in any order compare equal; GetHashCode is
        /// not overridden to match.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is Joint))
                return false;

            var joint = obj as Joint;

            if (points.Count != joint.points.Count)
                return false;

            // Only checks that each own point occurs in the other list, so duplicates can make
            // unequal lists pass.
            for (int i = 0; i < points.Count; i++)
                if (!joint.points.Contains(points[i]))
                    return false;

            return true;
        }

        /// <summary>
        /// The function takes a 2d geometry Object and maps it to a LinearIndexRing in 3D.
        /// And handles all of the expenses needed for the given Geometry.
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="componentToRemove"></param>
        public void buildCycles(Geometry geometry, int componentToRemove) {

            // Both lists are rebuilt on every call; geometry other than a polygon or multipolygon
            // leaves the joint empty.
            this.points = new List<CPoint3D>();
            this.Cycles = new List<LinearIndexRing>();

            //dispatch by geometry type
            if (geometry is Polygon) {
                handlePolygon(geometry as Polygon, componentToRemove);
            }
            else if (geometry is MultiPolygon) {
                for (int i = 0; i < geometry.NumGeometries; i++)
                    handlePolygon(geometry.GetGeometryN(i) as Polygon, componentToRemove);
            }
        }

        /// <summary>
        /// Handles the conversion of a given polygon, converting its exterior
        /// and interior rings to cycles.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="componentToRemove"></param>
        private void handlePolygon(Polygon polygon, int componentToRemove) {
            this.handleRing(polygon.ExteriorRing, componentToRemove);
            for (int i = 0; i < polygon.NumInteriorRings; i++)
                this.handleRing(polygon.GetInteriorRingN(i), componentToRemove);

        }

        /// <summary>
        /// Converts a LineString that is not broken upon removal of a component, to
        /// a Cycle, that is placed into the current Joint structure.
        /// </summary>
        /// <param name="lineString">The geometry of type LineString to be Converted to a Ring.</param>
        /// <param name="componentToRemove">The index of the component to be removed [0; 2].</param>
        private void handleRing(LineString lineString, int componentToRemove) {

            var ls = lineString.Coordinates;
            // All rings are projected onto SurfaceA's plane, never SurfaceB's.
            var n = SurfaceA.plane;
            LinearIndexRing ring = new LinearIndexRing();

            /* Skip last point of closed Ring*/
            int skip = 0;
            // A closed ring repeats its first coordinate at the end; dropping it keeps each point
            // in the list once.
            if (ls.Length > 2 && ls[0].Equals2D(ls[ls.Length - 1], Compare.EPS))
                skip = 1;

            for (int i = 0; i < ls.Length - skip; i++) {
                // The removed axis is set to zero, then a ray along that axis is cut with the
                // plane to recover the true coordinate.
                var p = this.reconstruct(ls[i], componentToRemove);
                p = n.intersect(new Ray(p, unit(componentToRemove)));
                // The ring holds the index the point is about to receive, so expand must run
                // before Add.
                ring.expand(points.Count);
                points.Add(p);
            }

            ring.close();
            // Cleaning follows closing and works on the shared point list.
            ring.clean(points);
            Cycles.Add(ring);
        }

        /// <summary>
        /// Converts a 2D coordinate to 3D, according to the component removed in the
        /// unit transformation.
        /// </summary>
        /// <param name="c">The Coordinate to be converted.</param>
        /// <param name="componentToRemove">The component of the surface that is being removed, according to: xyz</param>
        /// <returns></returns>
        private CPoint3D reconstruct(Coordinate c, int componentToRemove) {

            // Coordinate order follows xyz with the removed axis left out, e.g. removing 1 maps
            // (x, y) to (x, 0, y).
            switch (componentToRemove) {
                case 0:
                return new CPoint3D(0, c.X, c.Y);
                
                case 1:
                return new CPoint3D(c.X, 0, c.Y);
                
                case 2:
                return new CPoint3D(c.X, c.Y, 0);

                default:
                // Any index outside 0 to 2 yields null.
                return null;
            }
        }

        /// <summary>
        /// Creates the normal vector of the surface to be added into the intersection procedure,
        /// according to the component index that is being removed.
        /// </summary>
        /// <param name="componentToRemove">The index of the component to be removed.</param>
        /// <returns></returns>
        public static CVector3D unit(int componentToRemove) {
            switch (componentToRemove) {
                case 0:
                return new CVector3D(1, 0, 0);

                case 1:
                return new CVector3D(0, 1, 0);

                case 2:
                return new CVector3D(0, 0, 1);

                default:
                return null;
            }
        }

        /// <summary>
        /// Maps an index to the actual point.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public CPoint3D indexToPoint(int p)
            => points[p];

        /// <summary>
        /// This exports all the cycles to vector lines.
        /// </summary>
        /// <param name="fileName">The fileName of the export.</param>
        /// <param name="scale">A given scale for the run.</param>
        /// <param name="toGL">If the points are to be transformed to GL (-> swap z and y axis)</param>
        /// <returns></returns>
        public void ToFile(string fileName, double scale, bool toGL) {
            using (StreamWriter sw = new StreamWriter(fileName)) {

                foreach (var cycle in Cycles) {
                    // Closing here lets the last edge return to the first node; the loop writes
                    // nodes.Count - 1 edges per cycle.
                    cycle.close();
                    for (int i = 0; i < cycle.nodes.Count - 1; i++) {
                        // Clones keep scaling and conversion from changing the stored points.
                        var a = this.indexToPoint(cycle.nodes[i]).Clone();
                        var b = this.indexToPoint(cycle.nodes[i + 1]).Clone();

                        a *= scale;
                        b *= scale;

                        if (toGL) {
                            a = a.ToGL();
                            b = b.ToGL();
                        }

                        // One edge per line as six numbers separated by spaces: start x y z, then
                        // end x y z.
                        sw.WriteLine(a.x + " " + a.y + " " + a.z + " " + b.x + " " + b.y + " " + b.z);
                    }
                }
            }
        }
    }
}
