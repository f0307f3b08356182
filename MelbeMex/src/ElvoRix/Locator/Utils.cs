/*
 * Static geometry helpers with no shared state between calls. They cover 2D line and circle
 * intersections, point-to-line distance, even-odd point-in-polygon, polygon normals, least-squares
 * plane fitting, a ray-triangle test, and axis-angle and look-at matrices. They also decode a
 * CAdf's flat pol_lst index stream into a SurfaceList, where the overload taking an ElementNode
 * delegates to the plain overload and then tags each surface. The 2D intersection helpers return
 * null when there is no usable intersection, and reduce, expand and getMaxAbsComponentIndex share
 * the same 0/1/2 convention for the x/y/z components.
 */
using System;
using System.Collections.Generic;
using AlsaZo;
using System.Linq;
using ElvoRix.MTpro;
using ElvoRix.SelroDor;

namespace ElvoRix.Locator
{
    public class Utils
    {
        static Func<CPoint2D, CPolyPt> cbf;
        /// <summary>
        /// Splits the points into segments and pairs each segment with the next one, wrapping the
        /// last back to the first, so the point list is treated as closed. Where the signed degree
        /// angle about +Z between segmentA's direction A and segmentB's direction B matches
        /// targetAngle, it keeps segmentA's end point. A non-zero offset moves that point along the
        /// normalized sum of the two directions. No segments gives an empty list.
        /// </summary>
        public static List<CPoint2D> GetPoints(List<CPoint2D> points, double offset = 0, double targetAngle = 90)
        {
            List<CPoint2D> result = new List<CPoint2D>();
            List<MultiSegmentNode.ISegment> segments = MultiSegmentNode.ISegment.Split(points.Select(p => new CPolyPt(0, p)).ToList());
            for (int i = 0; i < segments.Count; i++)
            {
                MultiSegmentNode.ISegment segmentA = segments[i];
                MultiSegmentNode.ISegment segmentB = segments[(i + 1) % segments.Count];
                CVector3D angleA = segmentA.getDirectionA().ToVector3D(1);
                CVector3D angleB = segmentB.getDirectionB().ToVector3D(1);
                double angle = CVector3DExtension.AngleDegTo(angleA, angleB, new CVector3D(0, 0, 1));
                if (Compare.IsEqual(angle, targetAngle))
                {
                    CPoint2D p = segmentA.getB();
                    if (!Compare.IsEqual(offset, 0))
                    {
                        p += ((segmentA.getDirectionA() + segmentB.getDirectionB()).CreateUnitVector() * offset);
                    }

                    result.Add(p);
                }

            }

            return result;
        }

        /// <summary>
        /// Only a ComplexNode root is handled; any other root, or none, yields a default CPoint3D.
        /// </summary>
        public static CPoint3D getRootCenter(NodeObject node)
        {
            NodeObject rootNode = node.Root;
            if (rootNode != null && rootNode is ComplexNode)
            {
                ComplexNode rn = rootNode as ComplexNode;
                // The center is the origin plus half of each size, but Y subtracts D/2. Example:
                // X=Y=Z=0, W=2, D=4, H=6 gives (1, -2, 3). A PositionNode reads its own X/Y/Z
                // members instead of the .Value of the nullable-style fields.
                double x = (rn is PositionNode ? (rn as PositionNode).X : rn.X.Value) + rn.W.Value / 2;
                double y = (rn is PositionNode ? (rn as PositionNode).Y : rn.Y.Value) - rn.D.Value / 2;
                double z = (rn is PositionNode ? (rn as PositionNode).Z : rn.Z.Value) + rn.H.Value / 2;
                return new CPoint3D(x, y, z);
            }
            else
                return new CPoint3D();
        }

        /// <summary>
        /// Despite the name, this returns an angle: the smaller of the angles from elemN to
        /// connectorN and to its negation, so flipping connectorN's sign never changes the result.
        /// </summary>
        public static double GetMaximumDistance(CVector3D connectorN, CVector3D elemN)
        {
            return Math.Min(CVector3DExtension.AngleTo(elemN, connectorN), CVector3DExtension.AngleTo(elemN, -connectorN));
        }

        public class IntersectionResult
        {
            public CPoint2D a;
            public CPoint2D b;
        }

        /// <summary>
        /// Intersects the two infinite lines p1-p2 and p3-p4, so t is not limited to [0,1], and
        /// fills only a. Example: (0,0)-(2,2) and (0,2)-(2,0) give d=-8, t=0.5 and point (1,1).
        /// </summary>
        public static IntersectionResult LineLineIntersection(CPoint2D p1, CPoint2D p2, CPoint2D p3, CPoint2D p4)
        {
            double s1_x, s1_y, s2_x, s2_y;
            s1_x = p2.x - p1.x; s1_y = p2.y - p1.y;
            s2_x = p4.x - p3.x; s2_y = p4.y - p3.y;

            double d = (-s2_x * s1_y + s1_x * s2_y);
            double s = (-s1_y * (p1.x - p3.x) + s1_x * (p1.y - p3.y)) / d;
            double t = (s2_x * (p1.y - p3.y) - s2_y * (p1.x - p3.x)) / d;

            // Parallel or degenerate lines make d zero, so t becomes infinite or NaN and null is
            // returned.
            if (Double.IsInfinity(t) || Double.IsNaN(t))
                return null;
            return new IntersectionResult { a = new CPoint2D(p1.x + (s1_x * t), p1.y + (s1_y * t)) };
        }

        /// <summary>
        /// Solves A·t² + B·t + C = 0 for the point point1 + t·(point2 - point1) on the circle. t is
        /// not clamped, so hits beyond the two points are returned too.
        /// </summary>
        public static IntersectionResult LineCircleIntersection(CPoint2D c, double radius, CPoint2D point1, CPoint2D point2)
        {
            double cx = c.x, cy = c.y;
            double dx, dy, A, B, C, det, t;
            double x1 = point1.x, y1 = point1.y;
            double x2 = point2.x, y2 = point2.y;

            dx = x2 - x1;
            dy = y2 - y1;

            A = dx * dx + dy * dy;
            B = 2 * (dx * (x1 - cx) + dy * (y1 - cy));
            C = (x1 - cx) * (x1 - cx) + (y1 - cy) * (y1 - cy) - radius * radius;

            det = B * B - 4 * A * C;
            // A near zero means the two points coincide and there is no direction; a negative det
            // means the line misses the circle.
            if (A <= 0.0000001 || det < 0)
            {
                return null;
            }
            else if (det == 0)
            {
                IntersectionResult result = new IntersectionResult();
                t = -B / (2 * A);
                result.a = new CPoint2D(x1 + t * dx, y1 + t * dy);
                return result;
            }
            else
            {
                IntersectionResult result = new IntersectionResult();
                t = (-B + Math.Sqrt(det)) / (2 * A);
                result.a = new CPoint2D(x1 + t * dx, y1 + t * dy);
                t = (-B - Math.Sqrt(det)) / (2 * A);
                result.b = new CPoint2D(x1 + t * dx, y1 + t * dy);
                return result;
            }
        }

        public static IntersectionResult CircleCircleIntersections(CPoint2D c0, double radius0,
                                        CPoint2D c1, double radius1)
        {
            double x0, y0, x1, y1;
            x0 = c0.x; y0 = c0.y;
            x1 = c1.x; y1 = c1.y;

            // Find the distance between the centers.
            double dx = x0 - x1;
            double dy = y0 - y1;
            double dist = Math.Sqrt(dx * dx + dy * dy);

            // See how many solutions there are.
            if (dist > radius0 + radius1)
            {
                // No solutions, the circles are too far apart.
                return null;
            }
            else if (dist < Math.Abs(radius0 - radius1))
            {
                // No solutions, one circle contains the other.
                return null;
            }
            else if ((dist == 0) && (radius0 == radius1))
            {
                return null;
            }

            // Find a and h.
            double a = (radius0 * radius0 -
                          radius1 * radius1 + dist * dist) / (2 * dist);
            double h = Math.Sqrt(radius0 * radius0 - a * a);

            // Find P2.
            double cx2 = x0 + a * (x1 - x0) / dist;
            double cy2 = y0 + a * (y1 - y0) / dist;

            // Get the points P3.
            IntersectionResult result = new IntersectionResult();
            result.a = new CPoint2D(
                (double)(cx2 + h * (y1 - y0) / dist),
                (double)(cy2 - h * (x1 - x0) / dist));
            result.b = new CPoint2D(
                (double)(cx2 - h * (y1 - y0) / dist),
                (double)(cy2 + h * (x1 - x0) / dist));
            return result;
        }

        /// <summary>
        /// Measures the distance to the infinite line through a and b, not the segment. Equal a and
        /// b make numerator and denominator zero, giving NaN.
        /// </summary>
        public static double pointLineDistance(CPoint2D p, CPoint2D a, CPoint2D b)
        {
            double px = p.x, py = p.y, ax = a.x, ay = a.y, bx = b.x, by = b.y;
            // https://en.wikipedia.org/wiki/Distance_from_a_point_to_a_line#Line_defined_by_two_points
            double numerator = Math.Abs((by - ay) * px - (bx - ax) * py + bx * ay - by * ax);
            double denominator = Math.Sqrt(Math.Pow(by - ay, 2) + Math.Pow(bx - ax, 2));
            return numerator / denominator;
        }
        /// <summary>
        /// Returns v2 flipped, if needed, so it points the same way as v1; a zero dot product keeps
        /// v2 as is. The unflipped result is a clone.
        /// </summary>
        public static CVector3D orient(CVector3D v1, CVector3D v2)
        {            
            if (CVector3D.DotProduct(v1, v2) >= 0) return v2.Clone();
            else return -v2;
        }

        /// <summary>
        /// With applyTransform, adf.pnt_lst is overwritten in place by ecs, so the caller's CAdf is
        /// changed. The inner call passes false so the points are not transformed twice.
        /// </summary>
        public static SurfaceList toSurfaces(CAdf adf, ElementNode node, bool applyTransform = false)
        {
            if (applyTransform)
            {
                for (int i = 0; i < adf.pnt_lst.Length; i++)
                    adf.pnt_lst[i] = adf.ecs * adf.pnt_lst[i];
            }
            SurfaceList ret = toSurfaces(adf, false);
            ret.ForEach(s => s.ElementNode = node);
            return ret;
        }

        /// <summary>
        /// Indices in pol_lst are 1-based and stored 0-based. Any indices after the last -1 or -3
        /// form no surface.
        /// </summary>
        public static SurfaceList toSurfaces_(CAdf adf)
        {
            SurfaceList result = new SurfaceList();
            IndexList outline=new IndexList();
            IndexList ring = outline;
            List<IndexList> innerRings = new List<IndexList>();
            foreach (int p in adf.pol_lst)
            {
                // In this variant both -1 and -3 end a surface, and each zero starts an inner ring
                // that gathers the indices after it.
                if (p == -1 || p == -3)
                {
                    result.Add(new Surface(adf, outline, innerRings.Count > 0 ? innerRings : null));
                    ring = outline = new IndexList();
                    innerRings = new List<IndexList>();
                }
                else if (p == 0)
                {
                    innerRings.Add(ring = new IndexList());
                }
                else
                    ring.Add(p - 1);
            }

            
            return result;
        }

        /// <summary>
        /// pol_lst holds 1-based positive outline indices, then either a negative terminator or a 0
        /// that opens inner rings. Each further 0 starts another ring until a negative value ends
        /// the surface. The list must end with a negative value; otherwise indexing runs past its
        /// end.
        /// </summary>
        public static SurfaceList toSurfaces(CAdf adf, bool applyTransform = false)
        {
            if (applyTransform)
            {
                for (int j = 0; j < adf.pnt_lst.Length; j++)
                    adf.pnt_lst[j] = adf.ecs * adf.pnt_lst[j];
            }

            SurfaceList result = new SurfaceList();
            long i = 0;
            while (i < adf.pol_lst.Count())
            {
                IndexList polygon = new IndexList();
                List<IndexList> rings = new List<IndexList>();
                while (adf.pol_lst[i] > 0)
                {
                    polygon.Add(adf.pol_lst[i++] - 1);
                }
                // Steps past the terminator; the check below looks back at it to see whether rings
                // follow.
                i++;
                if (adf.pol_lst[i - 1] == 0) // There are rings
                {
                    // Backs up onto the 0 so the pre-increment in the loop condition lands on the
                    // first ring index.
                    i--;
                    IndexList ring = new IndexList();
                    rings.Add(ring);
                    // Example: [1,2,3,0,4,5,6,-1] yields outline {0,1,2} and one ring {3,4,5}, and
                    // i ends at 8, which stops the outer loop.
                    while (adf.pol_lst[i = i + 1] >= 0)
                    {
                        if (adf.pol_lst[i] == 0)
                        {
                            ring = new IndexList();
                            rings.Add(ring);
                            // Skips the separating 0 so it is not stored as index -1.
                            i++;
                        }
                        ring.Add(adf.pol_lst[i] - 1);
                    }
                    // Steps past the negative terminator to the start of the next surface.
                    i++;
                }
                result.Add(new Surface(adf, polygon, rings.Count > 0 ? rings : null));
            }

            return result;
        }

        /// <summary>
        /// Uses Newell's method over the outline only, wrapping the last vertex to the first; inner
        /// rings are ignored. Example: (0,0,0),(1,0,0),(0,1,0) sums to z=1, giving (0,0,1), so the
        /// sign follows the winding.
        /// </summary>
        public static CVector3D getNormal(Surface surface, CPoint3D[] vertices)
        {
            CVector3D result = new CVector3D(0, 0, 0);
            IndexList outline = surface.getOutline();
            for (int i = 0; i < outline.Count; i++)
            {
                CPoint3D cur = vertices[outline[i]];
                CPoint3D next = vertices[outline[(i + 1) % outline.Count]];
                result.x += (cur.y - next.y) * (cur.z + next.z);
                result.y += (cur.z - next.z) * (cur.x + next.x);
                result.z += (cur.x - next.x) * (cur.y + next.y);
            }
            result.Normalize();
            return result;
        }

        /// <summary>
        /// Even-odd crossing test. j trails i, so the closing edge from the last vertex to the
        /// first is included. The half-open comparison skips horizontal edges, which avoids
        /// dividing by zero, and counts a shared vertex once. Points exactly on an edge may fall
        /// either way, and an empty array returns false.
        /// </summary>
        public static bool pointInPolygon(CPoint2D[] vertices, CPoint2D x)
        {
            int nvert = vertices.Length;
            double testx = x.x;
            double testy = x.y;
            int i, j;
            bool c = false;
            for (i = 0, j = nvert - 1; i < nvert; j = i++)
            {
                double vx = vertices[i].x, vy = vertices[i].y;
                double lx = vertices[j].x, ly = vertices[j].y;
                if (((vy > testy) != (ly > testy)) &&
                 (testx < (lx - vx) * (testy - vy) / (ly - vy) + vx))
                    c = !c;
            }

            return c;
        }

        /// <summary>
        /// Ties resolve toward the lower index: (1,-3,3) returns 1, and (2,2,2) returns 0.
        /// </summary>
        public static int getMaxAbsComponentIndex(CVector3D v)
        {
            double absX = Math.Abs(v.x);
            double absY = Math.Abs(v.y);
            double absZ = Math.Abs(v.z);
            double max = Math.Max(absX, Math.Max(absY, absZ));
            if (max == absX)
                return 0;
            else if (max == absY)
                return 1;
            return 2;
        }

        /// <summary>
        /// Drops the chosen component and keeps the other two in x, y, z order; any index other
        /// than 0, 1 or 2 returns null.
        /// </summary>
        public static CPoint2D reduce(CPoint3D v, int componentToRemove)
        {
            switch (componentToRemove)
            {
                case 0:
                    return new CPoint2D(v.y, v.z);
                case 1:
                    return new CPoint2D(v.x, v.z);
                case 2:
                    return new CPoint2D(v.x, v.y);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Inverse of reduce: expand(reduce(p, k), k, removed value) rebuilds p by reinserting
        /// value at index k.
        /// </summary>
        public static CPoint3D expand(CPoint2D v, int componentToRemove, double value)
        {
            switch (componentToRemove)
            {
                case 0:
                    return new CPoint3D(value, v.x, v.y);
                case 1:
                    return new CPoint3D(v.x, value, v.y);
                case 2:
                    return new CPoint3D(v.x, v.y, value);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Produces an array of the same length; with an invalid index every entry is null.
        /// </summary>
        public static CPoint2D[] reduce(CPoint3D[] vs, int componentToRemove)
        {
            CPoint2D[] result = new CPoint2D[vs.Length];
            for (int i = 0; i < vs.Length; i++)
            {
                result[i] = reduce(vs[i], componentToRemove);
            }
            return result;
        }


        /// <summary>
        /// Writes only the upper-left 3x3 of dst, leaving all other entries as they were. Rows 0, 1
        /// and 2 receive vz, vy and vx in that order, where vz points from target toward eye.
        /// </summary>
        public static void lookAt(CMat44 dst, CPoint3D eye, CPoint3D target, CVector3D up)
        {
            CVector3D vz=eye-target;
            vz.Normalize();
            // If vz still has zero length after normalizing, for example when eye equals target,
            // it falls back to +Z.
            if(vz.GetLength()==0)
                vz.z = 1;

            CVector3D vx=up*vz;
            vx.Normalize();
	        // A zero vx gets a small nudge to vz.x and a recompute. vz is not renormalized after
	        // the nudge.
	        if(vx.GetLength() == 0)
	        {
		        vz.x += 0.0001;
		        vx = up*vz;
		        vx.Normalize();
	        }

	        CVector3D vy=vz*vx;
            dst.mat[0, 0] = vz.x;
            dst.mat[0, 1] = vz.y;
            dst.mat[0, 2] = vz.z;

            dst.mat[1, 0] = vy.x;
            dst.mat[1, 1] = vy.y;
            dst.mat[1, 2] = vy.z;

            dst.mat[2, 0] = vx.x;
            dst.mat[2, 1] = vx.y;
            dst.mat[2, 2] = vx.z;
        }

        /// <summary>
        /// Multiplies component-wise, but a component of b equal to zero within Compare.IsEqual
        /// tolerance acts as 1. Example: a=(2,3,4) and b=(0,5,1) give (2,15,4).
        /// </summary>
        internal static CPoint3D mulNonZeroOnSecond(CPoint3D a, CPoint3D b)
        {
            double x = Compare.IsEqual(b.x, 0) ? a.x : a.x * b.x;
            double y = Compare.IsEqual(b.y, 0) ? a.y : a.y * b.y;
            double z = Compare.IsEqual(b.z, 0) ? a.z : a.z * b.z;
            return new CPoint3D(x, y, z);
        }
        /// <summary>
        /// Arithmetic mean of the points; an empty array makes the scale factor 1/0, which is
        /// infinity.
        /// </summary>
        public static CPoint3D getCenter(CPoint3D[] points)
        {
            CPoint3D total = new CPoint3D();
            foreach (var point in points)
            {
                total += point;
            }
            return total * (1 / (double)points.Length);
        }

        /// <summary>
        /// Fits a least-squares plane through the centroid. It builds the covariance sums and takes
        /// the normal from the axis whose 2x2 determinant is largest, which keeps the solve well
        /// conditioned. Example: points in z=0 make every z sum zero, so only det_z is positive and
        /// dir=(0,0,det_z) normalizes to (0,0,1). Collinear points make all three determinants zero
        /// and leave dir zero.
        /// </summary>
        public static Plane getPlaneFromPoints(CPoint3D[] points)
        {
            int n = points.Count();
            CPoint3D sum = new CPoint3D();
            foreach (var point in points)
            {
                sum += point;
            }
            CPoint3D centroid = sum * (1d / n);
            double xx = 0, xy = 0, xz = 0;
            double yy = 0, yz = 0, zz = 0;

            foreach (var point in points)
            {
                CVector3D r = point - centroid;
                xx += r.x * r.x;
                xy += r.x * r.y;
                xz += r.x * r.z;
                yy += r.y * r.y;
                yz += r.y * r.z;
                zz += r.z * r.z;
            }
            double det_x = yy * zz - yz * yz;
            double det_y = xx * zz - xz * xz;
            double det_z = xx * yy - xy * xy;
            double det_max = Math.Max(det_x, Math.Max(det_y, det_z));
            CVector3D dir = new CVector3D();
            if (Compare.IsEqual(det_max, det_x)) {
                dir.x = det_x;
                dir.y = xz * yz - xy * zz;
                dir.z = xy * yz - xz * yy;
            }
            else if (Compare.IsEqual(det_max, det_y)) {
                dir.x = xz * yz - xy * zz;
                dir.y = det_y;
                dir.z = xy * xz - yz * xx;
            }
            else {
                dir.x = xy * yz - xz * yy;
                dir.y = xy * xz - yz * xx;
                dir.z = det_z;
            }
            return new Plane(dir.CreateUnitVector(), centroid);   
        }

        /// <summary>
        /// True when the angle between the normals equals 0, 90 or 180 within Compare.IsEqual
        /// tolerance.
        /// </summary>
        public static bool isQuadAligned(CVector3D elementNormal, CVector3D contactNormal)
        {
            var angle=CVector3DExtension.AngleDegTo(elementNormal,contactNormal);
            return Compare.IsEqual(angle,0) || Compare.IsEqual(angle,90)||Compare.IsEqual(angle,180);
        }

        /// <summary>
        /// Default state is a miss with t, u and v at zero. When a test returns early, t stays 0
        /// and CalculateIntersection returns the origin.
        /// </summary>
        public class RayIntersectionResult
        {
            public bool hit;
            public double t;
            public double u;
            public double v;
            public RayIntersectionResult()
            {
                this.hit = false;
                t = u = v = 0;
            }

            /// <summary>
            /// Gives org + dir·t; it matches the hit point only when called with the same ray used
            /// for the test.
            /// </summary>
            public CPoint3D CalculateIntersection(CPoint3D org,CVector3D dir)
            {
                return (org.ToVector3D()+dir*t).ToPoint3D();
            }
        }
        /// <summary>
        /// Returns with hit false as soon as a test fails: |det| below 1e-5, v outside [0,1], u
        /// below 0, or u+v above 1. The epsilon is absolute, so very small triangles or short dir
        /// vectors can be rejected. An early return may leave v set while u and t stay 0.
        /// </summary>
        public static RayIntersectionResult RayTriangleIntersection( CPoint3D orig,  CVector3D dir,  CPoint3D a, CPoint3D b, CPoint3D c)
        {
	        CVector3D edge1 = new CVector3D();
	        CVector3D edge2 = new CVector3D();
	        CVector3D tvec = new CVector3D(); 
	        CVector3D pvec = new CVector3D();
            RayIntersectionResult result = new RayIntersectionResult();
            edge1 = b - a;
            edge2 = c - a;
            pvec = edge1 * edge2;
            double det = -dir % pvec;
            double inv_det;
            double epsilon = 0.00001;
            if (det > -epsilon && det < epsilon)
                return result;
            edge1 = a - orig;
            tvec = dir * edge1;
            inv_det = 1.0 / det;
            edge2 = b - orig;
            result.v = -(edge2 % tvec) * inv_det;
            if (result.v < 0 || result.v > 1)
                return result;
            edge2 = c - orig;
            result.u = (edge2 % tvec) * inv_det;
            if (result.u < 0 || result.u + result.v > 1)
                return result;
            result.t = -(edge1 % pvec) * inv_det;
            // Only a non-negative t counts as a hit, so a triangle behind orig along -dir is
            // reported as a miss even though t is filled.
            result.hit = result.t >= 0;
            return result;
        }

        /// <summary>
        /// Axis-angle rotation matrix with angle in radians. axis must be unit length for a pure
        /// rotation, and only the upper-left 3x3 is written. Example: axis (0,0,1) at π/2 gives
        /// [0,0]=0, [0,1]=-1, [1,0]=1, [1,1]=0 and [2,2]=1.
        /// </summary>
        public static CMat44 RotateAboutAxis(CVector3D axis, double angle)
        {
            CMat44 result = new CMat44();
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            double x = axis.x;
            double y = axis.y;
            double z = axis.z;

            double xx, yy, zz, xy, yz, zx, xs, ys, zs, one_c;
            xx =  x * x;
            yy =  y * y;
            zz =  z * z;
            xy =  x * y;
            yz =  y * z;
            zx =  z * x;
            xs =  x * sin;
            ys =  y * sin;
            zs =  z * sin;
            one_c = 1.0F - cos;

            result.mat[0, 0] = (one_c * xx) + cos;
            result.mat[0, 1] = (one_c * xy) - zs;
            result.mat[0, 2] = (one_c * zx) + ys;

            result.mat[1, 0] = (one_c * xy) + zs;
            result.mat[1, 1] = (one_c * yy) + cos;
            result.mat[1, 2] = (one_c * yz) - xs;

            result.mat[2, 0] = (one_c * zx) - ys;
            result.mat[2, 1] = (one_c * yz) + xs;
            result.mat[2, 2] = (one_c * zz) + cos;
            return result;
        }
    }
}
