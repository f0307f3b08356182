/*
 * Represents a plane as n·x + d = 0, built from a normal and a point, with d = -n·p. Signed
 * distances divide by |n|, so the normal need not be unit length for them, but project assumes it
 * is. It also intersects lines, rays and other planes, clips segments and compares planes within a
 * tolerance.
 */
using AlsaZo;

namespace ElvoRix.Locator {
    public class Plane {
        public CVector3D n { get; set; }
        public CPoint3D p { get; set; }
        public double d { get; set; }

        public Plane() { }
        public Plane(CVector3D n, CPoint3D p) {
            this.n = new CVector3D(n);
            this.p = new CPoint3D(p);
            this.d = -n.x * p.x - n.y * p.y - n.z * p.z;
        }

        /// <summary>
        /// Intersects the infinite line through a and b. Returns false when the line is parallel or
        /// the crossing lies off the segment by more than Compare.EPS_SMALL, and true without
        /// changes when the crossing equals an endpoint. Otherwise the sign of ax % n decides which
        /// endpoint moves to the crossing.
        /// </summary>
        public bool Clip(ref CPoint3D a, ref CPoint3D b) {
            CVector3D ud = (b - a).CreateUnitVector();
            CPoint3D x = intersect(a, ud, true);
            if(x == null) {
                return false;
            }
            if(a == x || b == x)
                return true;

            double sum_ax_bx = (a - x).GetLength() + (b - x).GetLength();
            if(sum_ax_bx - Compare.EPS_SMALL > (a - b).GetLength())
                return false;
            CVector3D ax = (a - x).CreateUnitVector();
            if(ax % n >= 0)
                b = x;
            else
                a = x;
            return true;
        }

        /// <summary>
        /// When positive, this global value replaces the tolerance passed to Equals and Overlaps.
        /// </summary>
        public static double EPS = -1;
        public CPoint3D intersect(Edge e) {
            // An endpoint on the plane within Compare.EPS counts as above it, so null means both
            // ends fall on the same side.
            bool sda = getSignedDistance(e.a) >= -Compare.EPS;
            bool sdb = getSignedDistance(e.b) >= -Compare.EPS;
            if(sda == sdb)
                return null;
            return intersect(e.a, e.dir);
        }


        public bool intersects(Ray ray) {
            double d = CVector3D.DotProduct(ray.direction, n);
            return System.Math.Abs(d) > Compare.EPS;
        }

        public CPoint3D intersect(Ray ray) {
            return intersect(ray.origin, ray.direction);
        }

        /// <summary>
        /// Solves n·(org + t·dir) + d = 0 for t. For n=(0,0,1) through (0,0,2), d is -2, and
        /// org=(0,0,0) with dir=(0,0,1) gives t=2 and the point (0,0,2). Without checkDet, a
        /// parallel dir divides by zero, which for doubles gives infinity or NaN rather than an
        /// exception.
        /// </summary>
        public CPoint3D intersect(CPoint3D org, CVector3D dir, bool checkDet = false) {
            double n_dot_dir = CVector3D.DotProduct(dir, n);
            if(checkDet && Compare.IsEqual(n_dot_dir, 0))
                return null;
            double t = -(CVector3D.DotProduct(org.ToVector3D(), n) + d) / n_dot_dir;
            return org + (dir * t).ToPoint3D();
        }

        public double getDistance(Plane other) {
            return System.Math.Abs(getSignedDistance(other.p));
        }

        public double getDistance(CPoint3D p) {
            // Abstand = |Anfangspunkt . Ebenennormale + Abstand|
            return System.Math.Abs(getSignedDistance(p));
        }

        public double getSignedDistance(CPoint3D p) {
            // Abstand = |Anfangspunkt . Ebenennormale + Abstand|
            return (n.x * p.x + n.y * p.y + n.z * p.z + d) / n.GetLength();
        }

        public bool contains(CPoint3D p) {
            return Compare.IsEqual(getDistance(p), 0);
        }

        /// <summary>
        /// Moves p by its signed distance along n, which reaches the plane only when n has unit
        /// length.
        /// </summary>
        public CPoint3D project(CPoint3D p) {
            return p + n * (-getSignedDistance(p));
        }


        public bool Equals(Plane other, double _eps = 0.001) {
            if(other == null)
                return false;
            double EPS_LOCAL = (Plane.EPS > 0) ? Plane.EPS : _eps;
            return n == other.n && System.Math.Abs(getDistance(other.p)) < EPS_LOCAL;
        }

        public bool Overlaps(Plane other, double eps = 0.001) {
            if(other == null) {
                return false;
            }
            return Equals(other, eps) || Equals(-other, eps);
        }

        public static Plane operator -(Plane p) {
            return new Plane(-p.n, p.p);
        }

        /// <summary>
        /// The line direction is n1 × n2, and the point is (d1(dir × n2) + d2(n1 × dir)) / |dir|².
        /// For the planes z=0 and x=1 (n=(1,0,0), d=-1), dir is (0,1,0) and the point is (1,0,0),
        /// which lies on both planes.
        /// </summary>
        public bool Intersect(Plane other, ref CVector3D point, ref CVector3D normal) {
            CVector3D d = this.n * other.n;
            double denominator = System.Math.Pow(d.GetLength(), 2);

            if(Compare.IsEqual(denominator, 0.0)) {
                return false;
            }

            point = (d * other.n * this.d + this.n * d * other.d) * (1 / denominator);
            normal = d;

            return true;
        }
    }
}
