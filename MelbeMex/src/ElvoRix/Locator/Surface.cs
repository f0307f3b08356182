/*
 * Describes a planar face as an outer ring and optional hole rings, each a list of indices into
 * adf.pnt_lst. Edges, points, the plane and the area are derived from those indices on every call,
 * and nothing is cached. Edge lists close each ring by joining its last index back to its first.
 * Adjacency and containment compare Edge objects built this way.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using AlsaZo;
using ElvoRix.MTpro;

namespace ElvoRix.Locator {
    public class Surface {
        public CAdf adf { get; set; }
        public ElementNode ElementNode { get; set; }
        public NetTopologySuite.Geometries.Polygon Poly { get; set; }

        private IndexList outline;
        private List<IndexList> holes;

        public Surface(CAdf adf, IndexList outline, List<IndexList> holes) {
            this.adf = adf;
            this.outline = outline;
            this.holes = holes;
        }

        /// <summary>
        /// Sums half the vector products of a fan from the first outline point; the length of that
        /// sum is the area of a planar outline in either winding, and holes are ignored. For a unit
        /// square the steps give 0.5 + 0.5 + 0 = 1, because the last step pairs a point with the
        /// first point itself and adds nothing.
        /// </summary>
        public double Area {
            get {
                double area = 0d;
                var outlinePoints = getOutlinePoints();
                if(outlinePoints.Length < 3) return 0;
                CVector3D total = new CVector3D();
                for(int i = 1; i < outlinePoints.Length; i++) {
                    int iPlusOne = (i + 1) % outlinePoints.Length;
                    var p0 = outlinePoints[i] - outlinePoints[0];
                    var p1 = outlinePoints[iPlusOne] - outlinePoints[0];
                    total = total + 0.5 * (p0 * p1);
                }
                area = total.GetLength();
                return area;
            }
        }

        public string toString() {
            return $"Surface [outline={outline}, holes={holes}]";
        }

        /// <summary>
        /// Leaves adf and holes null, so adf must be set before any method reads points.
        /// </summary>
        public Surface(IndexList outline) {
            this.outline = outline;
        }

        public IndexList[] getAllRings() {
            IndexList[] rings = new IndexList[1 + (hasHoles() ? holes.Count : 0)];
            rings[0] = outline;
            if(hasHoles()) {
                int pos = 1;
                foreach(var ring in holes)
                    rings[pos++] = ring;
            }
            return rings;
        }

        public void addHole(IndexList hole) {
            if(holes == null) {
                holes = new List<IndexList>();
            }
            holes.Add(hole);
        }

        /// <summary>
        /// Returns true as soon as a hole list exists, even an empty one.
        /// </summary>
        public bool hasHoles() {
            return holes != null;
        }

        public IndexList getOutline() {
            return outline;
        }

        public void setOutline(IndexList outline) {
            this.outline = outline;
        }

        public List<IndexList> getHoles() {
            return holes;
        }

        public void setHoles(List<IndexList> holes) {
            this.holes = holes;
        }


        /// <summary>
        /// Built anew on each read from Utils.getNormal and the first outline point, so the outline
        /// must not be empty.
        /// </summary>
        public Plane plane {
            get =>  new Plane(Utils.getNormal(this, adf.pnt_lst), adf.pnt_lst[outline[0]]);
        }

        public CPoint3D[] getOutlinePoints() {
            return getPoints(outline);
        }

        public CPoint3D getOutlinePoint(int i) {
            return adf.pnt_lst[outline[i]];
        }

        public List<Edge> getOutlineEdges() {
            return getEdges(outline);
        }


        public bool Contains(Edge e) {
            foreach(Edge se in getAllEdges()) {
                if(se.equals(e))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Compares every pair of edges without regard to endpoint order, so the cost grows with
        /// the product of both edge counts.
        /// </summary>
        public bool IsAdjacent(Surface s) {
            foreach(Edge se in getAllEdges())
                foreach(Edge x in s.getAllEdges())
                    if(se.equals(x))
                        return true;
            return false;
        }

        public List<Edge> getAllEdges() {
            if(!hasHoles())
                return getOutlineEdges();
            List<Edge> e = getOutlineEdges();
            foreach(var x in holes)
                e.AddRange(getEdges(x));
            return e;
        }

        /// <summary>
        /// The last index pairs with the first, so a ring that lists its first index again at the
        /// end yields an extra zero-length edge.
        /// </summary>
        private List<Edge> getEdges(IndexList lineString) {
            List<Edge> e = new List<Edge>();
            var plane = this.plane;
            for(int k = 0; k < lineString.Count; k++) {
                Edge edge = new Edge();
                edge.a = adf.pnt_lst[lineString[k]];
                edge.b = adf.pnt_lst[lineString[(k + 1) % lineString.Count]];
                e.Add(edge);
            }
            return e;
        }

        public CPoint3D[] getPoints(IndexList indices) {
            CPoint3D[] points = new CPoint3D[indices.Count];
            for(int i = 0; i < indices.Count; i++)
                points[i] = adf.pnt_lst[indices[i]];
            return points;
        }

        /// <summary>
        /// Checks first the whole of adf.pnt_lst, the list the rings index into, and then whether p
        /// lies on any outline or hole edge.
        /// </summary>
        public bool Contains(CPoint3D p) {
            if(adf.pnt_lst.Contains(p))
                return true;
            foreach(Edge e in getAllEdges())
                if(e.contains(p))
                    return true;
            return false;
        }

        /// <summary>
        /// Writes one line per edge, holes included, in the six-number format of Edge.asLine.
        /// </summary>
        public void ToFile(string fileName, double scale, bool toGL) {
            using(StreamWriter sw = new StreamWriter(fileName)) {
                foreach(var edge in getAllEdges()) {
                    var pA = edge.a;
                    var pB = edge.b;
                    pA *= scale;
                    pB *= scale;
                    if(toGL) {
                        pA = pA.ToGL();
                        pB = pB.ToGL();
                    }
                    sw.WriteLine($"{pA.x} {pA.y} {pA.z} {pB.x} {pB.y} {pB.z}");
                }
            }
        }
    }
}
