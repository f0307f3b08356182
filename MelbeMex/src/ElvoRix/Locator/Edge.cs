/*
 * Models a 3D segment between two CPoint3D endpoints, with derived length, midpoint and direction.
 * Cut clips the edge to one side of a Plane, and split divides it where a plane crosses it; both
 * rely on Plane's signed distance and line intersection. Cut, reverse and MakeFirst change the
 * endpoints in place. The endpoint tests come in pairs: one uses the point type's == operator and
 * the other compares within a distance the caller gives.
 */
using AlsaZo;
using System.Collections.Generic;
using System;

namespace ElvoRix.Locator {
    public class Edge {
        public CPoint3D a { get; set; }
        public CPoint3D b { get; set; }

        public double length { get => (b - a).GetLength(); }
        public CPoint3D center { get => (a + b) * 0.5; }
        public CVector3D dir {
            get {
                CVector3D t = b - a;
                t.Normalize();
                return t;
            }
        }

        public CVector3D nonUnitDir { get => b - a; }

        public Edge() { }
        public Edge(CPoint3D a, CPoint3D b) {
            this.a = a;
            this.b = b;
        }

        /// <summary>
        /// Scales clones, so a and b stay unchanged, then writes a's coordinates and b's
        /// coordinates as six space-separated numbers.
        /// </summary>
        public string asLine(double scale, bool toGL) {
            CPoint3D _a = a.Clone();
            CPoint3D _b = b.Clone();
            _a *= scale;
            _b *= scale;
            if(toGL) {
                _a = _a.ToGL();
                _b = _b.ToGL();
            }
            return $"{_a.x} {_a.y} {_a.z} {_b.x} {_b.y} {_b.z}";
        }

        public override string ToString() {
            return $"a: {a}, b: {b}";
        }

        /// <summary>
        /// Keeps the part on the plane's negative side. Returns true with the edge unchanged when
        /// both ends lie at or below the plane within Compare.EPS, and false when both lie at or
        /// above it; otherwise the positive end moves to the crossing. For normal (0,0,1) through
        /// the origin, a=(0,0,-1) and b=(0,0,1), b becomes (0,0,0) and the length is 1.
        /// </summary>
        public bool Cut(Plane p) {
            double sd_a = p.getSignedDistance(a);
            double sd_b = p.getSignedDistance(b);
            if(sd_a <= Compare.EPS && sd_b <= Compare.EPS)
                return true;
            if(sd_a >= -Compare.EPS && sd_b >= -Compare.EPS)
                return false;

            var dir = this.dir;
            CPoint3D x = p.intersect(a, dir);
            if(sd_a <= Compare.EPS)
                b = x;
            else
                a = x;

            // A crossing at the kept end leaves a near-zero edge, which is reported as nothing
            // kept.
            if(length <= Compare.EPS)
                return false;

            return true;
        }

        public Edge reverse() {
            CPoint3D tmp = a;
            a = b;
            b = tmp;
            return this;
        }

        /// <summary>
        /// Adds a-cut and cut-b only when the plane crosses this edge at a point that lies on
        /// splitPlaneEdge and is not an endpoint; this edge itself is left unchanged.
        /// </summary>
        public bool split(Edge splitPlaneEdge, Plane splitPlane, List<Edge> segments) {
            CPoint3D cut = null;
            if((cut = splitPlane.intersect(this)) == null)
                return false;
            if(!splitPlaneEdge.contains(cut))
                return false;
            if(touches(cut))
                return false;
            segments.Add(new Edge(a, cut));
            segments.Add(new Edge(cut, b));
            return true;
        }

        public bool touches(CPoint3D x) {
            return x == a || x == b;
        }

        public bool touches(CPoint3D x, double EPS) {
            return x.DistanceToPoint(a) < EPS || x.DistanceToPoint(b) < EPS;
        }

        public bool equals(Edge e) {
            return (a == e.a && b == e.b) || (a == e.b && b == e.a);
        }

        public bool equals(Edge e, double EPS) {
            return (a.DistanceToPoint(e.a) < EPS && b.DistanceToPoint(e.b) < EPS) ||
                   (a.DistanceToPoint(e.b) < EPS && b.DistanceToPoint(e.a) < EPS);
        }

        public bool touches(Edge e) {
            return touches(e.a) || touches(e.b);
        }

        public bool touches(Edge e, double EPS) {
            return touches(e.a, EPS) || touches(e.b, EPS);
        }

        /// <summary>
        /// The distances from x to both ends must add up to the length. With a=(0,0,0) and
        /// b=(2,0,0), x=(1,0,0) gives 2 and passes, while x=(1,1,0) gives about 2.83 and fails.
        /// </summary>
        public bool contains(CPoint3D x) {
            return Compare.IsEqual(x.DistanceToPoint(a) + x.DistanceToPoint(b), length);
        }


        /// <summary>
        /// Returns this edge's endpoint that e touches, checking a before b, or null when there is
        /// none.
        /// </summary>
        public CPoint3D GetCommon(Edge e) {
            if(e.touches(a))
                return a;
            if(e.touches(b))
                return b;
            return null;
        }

        public CPoint3D GetCommon(Edge e, double eps) {
            if(e.touches(a, eps))
                return a;
            if(e.touches(b, eps))
                return b;
            return null;
        }

        /// <summary>
        /// Any p other than a swaps the ends, and the parameter p is reused as the swap temporary.
        /// </summary>
        public void MakeFirst(CPoint3D p) {
            if(a == p)
                return;
            p = b;
            b = a;
            a = p;
        }

        public void MakeFirst(CPoint3D p, double eps) {
            if(a.DistanceToPoint(p) < eps)
                return;
            p = b;
            b = a;
            a = p;
        }
    }
}
