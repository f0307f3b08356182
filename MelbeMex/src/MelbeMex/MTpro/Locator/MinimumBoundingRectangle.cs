/*
 * Computes a minimum-area bounding rectangle for a set of 2D points. The main route builds a
 * monotone-chain convex hull and tries each hull edge as a rectangle side: it rotates the hull so
 * that edge lies on the x-axis, keeps the smallest axis-aligned box and rotates its corners back.
 * When that route throws or gives zero area, a fallback takes a NetTopologySuite hull and turns
 * four Caliper objects around it, collecting one candidate rectangle per step and keeping the
 * smallest. While OPTIMIZE_MBR is true, four input points that already form a rectangle are
 * returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite;

namespace MelbeMex.MTpro.Locator
{
    class MinimumBoundingRectangle
    {
        /// <summary>
        /// Public and mutable; while true, GetMinimumBoundingRectangle returns four
        /// rectangle-forming points in their given order and does no hull work.
        /// </summary>
        public static bool OPTIMIZE_MBR = true;

        /// <summary>
        /// Orders points by x, then by y, and treats coordinates within the ElvoRix.Compare
        /// tolerance as equal, so near-equal values count as ties for the hull sort.
        /// </summary>
        private sealed class PointCompare : IComparer<CPoint2D>
        {
            public int Compare(CPoint2D p1, CPoint2D p2)
            {
                if (MinimumBoundingRectangle.IsEqual(p1.x, p2.x))
                {
                    if (MinimumBoundingRectangle.IsEqual(p1.y, p2.y))
                    {
                        return 0;
                    }
                    else if (p1.y < p2.y)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (p1.x < p2.x)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }

        public class Polygon2d
        {
            public List<CPoint2D> Points
            {
                get; set;
            }
        }

        public class Rectangle2d
        {
            public CPoint2D Location { get; set; }
            public CPoint2D Size { get; set; }

            public Rectangle2d()
            {
            }

            /// <summary>
            /// Keeps a as the corner and c - a as width and height, so a=(1,2) and c=(4,6) give
            /// size (3,4), and Area() gives 12.
            /// </summary>
            public Rectangle2d(CPoint2D a, CPoint2D c)
            {
                this.Location = a;
                this.Size = (c - a).ToPoint2D();
            }

            public double Area()
            {
                return this.Size.x * this.Size.y;
            }

            public CPoint2D[] Points
            {
                get
                {
                    // Corners start at Location and go along x, then to the opposite corner, then
                    // back along y; this runs counterclockwise when both sizes are positive.
                    return new CPoint2D[] {
                        new CPoint2D (Location.x, Location.y),
                        new CPoint2D (Location.x + Size.x, Location.y),
                        new CPoint2D (Location.x + Size.x, Location.y + Size.y),
                        new CPoint2D (Location.x, Location.y + Size.y),
                    };
                }
            }
        }

        public class Line2d
        {
            public CPoint2D A { get; set; }
            public CPoint2D R { get; set; }

            public Line2d(CPoint2D position, CPoint2D direction)
            {
                this.A = position;
                this.R = direction;
            }
        }

        public class Segment2d : Line2d
        {
            public CPoint2D B { get; set; }

            /// <summary>
            /// R is the vector from point1 to point2, and B keeps the end point.
            /// </summary>
            public Segment2d(CPoint2D point1, CPoint2D point2) : base(point1, (point2 - point1).ToPoint2D())
            {
                this.B = point2;
            }

            public double Length()
            {
                return System.Math.Abs(this.A.DistanceToPoint(this.B));
            }
        }

        protected enum Corner
        {
            UPPER_RIGHT,
            UPPER_LEFT,
            LOWER_LEFT,
            LOWER_RIGHT
        }

        /// <summary>
        /// Multiplies the lengths of edges 0-1 and 1-2, so the first three corners must be
        /// consecutive: (0,0),(3,0),(3,4) gives 3 * 4 = 12. An array of fewer than three points
        /// throws an index exception.
        /// </summary>
        private static double GetArea(CPoint2D[] rectangle)
        {
            double w = rectangle[0].x - rectangle[1].x;
            double wy = rectangle[0].y - rectangle[1].y;
            double h = rectangle[1].x - rectangle[2].x;
            double hy = rectangle[1].y - rectangle[2].y;

            double wd = System.Math.Sqrt(w * w + wy * wy);
            double hd = System.Math.Sqrt(h * h + hy * hy);

            return wd * hd;
        }

        private static List<CPoint2D[]> GetAllBoundingRectangles(double[] xs, double[] ys)
        {
            if (xs.Length != ys.Length)
            {
                return null;
            }
            List<CPoint2D> points = new List<CPoint2D>();
            for (int i = 0; i < xs.Length; i++)
            {
                points.Add(new CPoint2D(xs[i], ys[i]));
            }
            return GetAllBoundingRectangles(points);
        }

        /// <summary>
        /// Z component of (a - o) x (b - o): positive when the path from o through a to b turns
        /// counterclockwise, zero when the three points are collinear.
        /// </summary>
        private static double Cross(CPoint2D o, CPoint2D a, CPoint2D b)
        {
            return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
        }

        /// <summary>
        /// Sorts the given array in place, then builds the lower hull left to right and the upper
        /// hull right to left in H. It pops points while the turn is not counterclockwise, which
        /// also drops collinear points. Copying k - 1 entries removes the start point that the
        /// upper pass appends again, so the unit square gives (0,0),(1,0),(1,1),(0,1).
        /// </summary>
        private static CPoint2D[] MonotoneChainConvexHull(CPoint2D[] points)
        {
            Array.Sort(points, new MinimumBoundingRectangle.PointCompare());
            CPoint2D[] H = new CPoint2D[2 * points.Length];
            if (points.Length <= 1)
            {
                return points;
            }
            int n = points.Length, k = 0;
            for (int i = 0; i < n; ++i)
            {
                while (k >= 2 && Cross(H[k - 2], H[k - 1], points[i]) <= 0)
                {
                    k--;
                }
                H[k++] = points[i];
            }

            // t marks where the upper hull begins, so its pops never reach back into the finished
            // lower hull.
            for (int i = n - 2, t = k + 1; i >= 0; i--)
            {
                while (k >= t && Cross(H[k - 2], H[k - 1], points[i]) <= 0)
                {
                    k--;
                }
                H[k++] = points[i];
            }
            CPoint2D[] result = new CPoint2D[k - 1];
            System.Array.Copy(H, 0, result, 0, k - 1);
            return result;
        }

        /// <summary>
        /// Negated angle of the segment in radians; rotating by it lays the segment on the x-axis.
        /// A=(0,0) and B=(1,1) give -π/4, and rotating (1,1) by that gives (√2, 0). Atan keeps the
        /// angle within ±π/2, which is enough because both directions of an edge give the same box.
        /// </summary>
        private static double AngleToXAxis(Segment2d s)
        {
            CVector2D check = s.A - s.B;
            return -System.Math.Atan(check.y / check.x);
        }

        /// <summary>
        /// Counterclockwise rotation of v about the origin by angle radians.
        /// </summary>
        private static CPoint2D RotateToXAxis(CPoint2D v, double angle)
        {
            double newX = v.x * System.Math.Cos(angle) - v.y * System.Math.Sin(angle);
            double newY = v.x * System.Math.Sin(angle) + v.y * System.Math.Cos(angle);
            return new CPoint2D(newX, newY);
        }

        public static MinimumBoundingRectangle.Polygon2d Calculate(CPoint2D[] points)
        {
            CPoint2D[] convexHull = MonotoneChainConvexHull(points);
            // Zero or one hull point cannot span a rectangle; returning them makes GetArea in the
            // caller throw, which leads to the fallback.
            if (convexHull.Length <= 1)
            {
                return new MinimumBoundingRectangle.Polygon2d
                {
                    Points = convexHull.ToList()
                };
            }

            MinimumBoundingRectangle.Rectangle2d minimumRectangle = null;
            double minAngle = 0;
            // Tries every hull edge; the modulo includes the closing edge from the last point back
            // to the first.
            for (int i = 0; i < convexHull.Length; i++)
            {
                int j = i + 1;
                CPoint2D p1 = convexHull[i];
                CPoint2D p2 = convexHull[j % convexHull.Length];
                MinimumBoundingRectangle.Segment2d side = new MinimumBoundingRectangle.Segment2d(p1, p2);
                double maxY = double.MinValue;
                double minY = double.MaxValue;
                double minX = double.MaxValue;
                double maxX = double.MinValue;
                double angle = AngleToXAxis(side);
                foreach (CPoint2D point in convexHull)
                {
                    CPoint2D rotated = RotateToXAxis(point, angle);
                    maxY = System.Math.Max(maxY, rotated.y);
                    minY = System.Math.Min(minY, rotated.y);
                    minX = System.Math.Min(minX, rotated.x);
                    maxX = System.Math.Max(maxX, rotated.x);
                }
                MinimumBoundingRectangle.Rectangle2d temporaryRectangle = new MinimumBoundingRectangle.Rectangle2d(new CPoint2D(minX, minY), new CPoint2D(maxX, maxY));
                // Only a strictly smaller area replaces the best, so among equal boxes the one
                // found first is kept.
                if (minimumRectangle == null || minimumRectangle.Area() > temporaryRectangle.Area())
                {
                    minimumRectangle = temporaryRectangle;
                    minAngle = angle;
                }
            }
            return new MinimumBoundingRectangle.Polygon2d
            {
                Points = minimumRectangle.Points.Select(p => RotateToXAxis(p, -minAngle)).ToList()
            };
        }

        /// <summary>
        /// Four calipers start at the extreme hull points, facing 90, 180, 270 and 0 degrees. Each
        /// step records their four intersections as a rectangle, then turns every caliper by the
        /// smallest angle to any caliper's next edge. The loop ends once L has turned a quarter
        /// turn, since the calipers then face their starting directions again.
        /// </summary>
        private static List<CPoint2D[]> GetAllBoundingRectangles(List<CPoint2D> points)
        {
            List<CPoint2D[]> allBoundingRectangles = new List<CPoint2D[]>();

            List<CPoint2D> convexHull = GetConvexHull(points);

            Caliper I = new Caliper(convexHull, getIndex(convexHull, Corner.UPPER_RIGHT), 90);
            Caliper J = new Caliper(convexHull, getIndex(convexHull, Corner.UPPER_LEFT), 180);
            Caliper K = new Caliper(convexHull, getIndex(convexHull, Corner.LOWER_LEFT), 270);
            Caliper L = new Caliper(convexHull, getIndex(convexHull, Corner.LOWER_RIGHT), 0);

            while (L.currentAngle < 90)
            {
                allBoundingRectangles.Add(new CPoint2D[]{
                        L.getIntersection(I),
                        I.getIntersection(J),
                        J.getIntersection(K),
                        K.getIntersection(L)
                    });

                double smallestDeltaTheta = getSmallestTheta(I, J, K, L);
                I.rotateBy(smallestDeltaTheta);
                J.rotateBy(smallestDeltaTheta);
                K.rotateBy(smallestDeltaTheta);
                L.rotateBy(smallestDeltaTheta);
            }

            return allBoundingRectangles;
        }

        private static List<CPoint2D> GetConvexHull(List<CPoint2D> points)
        {
            // For a polygon result, NetTopologySuite closes the ring, so the last coordinate
            // repeats the first; getIndex never looks at that last entry.
            ConvexHull convexHull = new ConvexHull(points.Select(p => p.ToCoordinate()).ToArray(), new GeometryFactory());
            return convexHull.GetConvexHull().Coordinates.Select(c => c.ToPoint2D()).ToList();
        }

        private static CPoint2D[] GetMinimumBoundingRectangle(int[] xs, int[] ys)
        {
            if (xs.Length != ys.Length)
            {
                return null;
            }
            List<CPoint2D> points = new List<CPoint2D>();
            for (int i = 0; i < xs.Length; i++)
            {
                points.Add(new CPoint2D(xs[i], ys[i]));
            }
            return GetMinimumBoundingRectangle(points);
        }

        private static bool IsRectangle(CPoint2D p1, CPoint2D p2, CPoint2D p3, CPoint2D p4)
        {
            // Six pairwise distances, sorted. A rectangle gives two equal shortest, two equal
            // middle and two equal longest values (the diagonals), such as 3, 3, 4, 4, 5, 5 for a
            // 3 by 4 rectangle.
            double[] d = new double[]{ Distance(p1, p2), Distance(p1, p3), Distance(p1, p4), Distance(p2, p3), Distance(p2, p4), Distance(p3, p4) };
            Array.Sort(d);

            if (!ElvoRix.Compare.IsEqual(d[4], d[5])) return false;
            if (!ElvoRix.Compare.IsEqual(d[0], d[1])) return false;
            if (!ElvoRix.Compare.IsEqual(d[2], d[3])) return false;

            return true;
        }

        private static double Distance(CPoint2D p1, CPoint2D p2)
        {
            double dx = p2.x - p1.x;
            double dy = p2.y - p1.y;
            return System.Math.Sqrt(dx * dx + dy * dy);
        }

        public static CPoint2D[] GetMinimumBoundingRectangle(Coordinate[] coords)
        {
            List<CPoint2D> list = coords.Select(c => c.ToPoint2D()).ToList();
            // A closed ring repeats its first coordinate at the end; that copy is dropped when it
            // compares equal with ==.
            if (list.Count > 1 && list[0] == list[list.Count - 1])
            {
                list.RemoveAt(list.Count - 1);
            }
            return GetMinimumBoundingRectangle(list);
        }

        public static MBR GetMBR(List<CPoint2D> points)
        {
            return new MBR(GetMinimumBoundingRectangle(points));
        }

        public static CPoint2D[] GetMinimumBoundingRectangle(List<CPoint2D> points)
        {
            // if the points already form a rectangle then do not call the convex hull
            if (OPTIMIZE_MBR && points.Count == 4 && IsRectangle(points[0], points[1], points[2], points[3]))
                return points.ToArray();

            try
            {
                // Calculate gets a copy, so its in-place sort leaves the order of the caller's
                // list as it was.
                Polygon2d r = MinimumBoundingRectangle.Calculate(points.ToArray());
                CPoint2D[] res = r.Points.ToArray();
                // Zero area, as from two distinct points or collinear input, goes to the caliper
                // fallback just as an exception does.
                if (GetArea(res) > 0)
                    return res;
                else
                    return ComputeDefaultMbr(points);
            }	
            catch
            {
                return ComputeDefaultMbr(points);
            }
        }

        /// <summary>
        /// Keeps the candidate with the smallest GetArea; the strict comparison keeps the first of
        /// equal areas.
        /// </summary>
        private static CPoint2D[] ComputeDefaultMbr(List<CPoint2D> points)
        {
            List<CPoint2D[]> allBoundingRectangles = GetAllBoundingRectangles(points);
            CPoint2D[] minimumBoundingRectangle = null;
            double minArea = double.MaxValue;
            foreach (CPoint2D[] bounds in allBoundingRectangles)
            {
                double area = GetArea(bounds);
                if ((minimumBoundingRectangle == null || area < minArea))
                {
                    minimumBoundingRectangle = bounds;
                    minArea = area;
                }
            }
            return minimumBoundingRectangle;
        }

        /// <summary>
        /// Returns the smallest of the four angle steps; a tie goes to the earlier caliper, which
        /// has the same value.
        /// </summary>
        private static double getSmallestTheta(Caliper I, Caliper J, Caliper K, Caliper L)
        {
            double deltaTheta1 = I.getDeltaAngleNextPoint();
            double deltaTheta2 = J.getDeltaAngleNextPoint();
            double deltaTheta3 = K.getDeltaAngleNextPoint();
            double deltaTheta4 = L.getDeltaAngleNextPoint();

            if (deltaTheta1 <= deltaTheta2 && deltaTheta1 <= deltaTheta3 && deltaTheta1 <= deltaTheta4)
            {
                return deltaTheta1;
            }
            else if (deltaTheta2 <= deltaTheta3 && deltaTheta2 <= deltaTheta4)
            {
                return deltaTheta2;
            }
            else if (deltaTheta3 <= deltaTheta4)
            {
                return deltaTheta3;
            }
            else
            {
                return deltaTheta4;
            }
        }

        /// <summary>
        /// Strict comparisons that give false whenever the values are within the ElvoRix.Compare
        /// tolerance.
        /// </summary>
        public static bool IsLess(double a, double b)
        {
            if (ElvoRix.Compare.IsEqual(a, b))
                return false;
            return a < b;
        }
        public static bool IsGreater(double a, double b)
        {
            if (ElvoRix.Compare.IsEqual(a, b))
                return false;
            return a > b;
        }
        public static bool IsEqual(double a, double b)
        {
            return ElvoRix.Compare.IsEqual(a, b);
        }

        /// <summary>
        /// Index of the extreme hull point for a corner. UPPER_RIGHT takes the largest x, with ties
        /// going to the larger y; UPPER_LEFT takes the largest y, then the smaller x; LOWER_LEFT
        /// takes the smallest x, then the smaller y; LOWER_RIGHT takes the smallest y, then the
        /// larger x. The search starts at index 0 and never examines the last entry.
        /// </summary>
        protected static int getIndex(List<CPoint2D> convexHull, Corner corner)
        {
            int index = 0;
            CPoint2D p = convexHull[index];
            for (int i = 1; i < convexHull.Count - 1; i++)
            {
                CPoint2D _p = convexHull[i];

                bool b = false;
                switch (corner)
                {
                    case Corner.UPPER_RIGHT:
                        // && binds tighter than ||, so the y tie-break applies only when the x
                        // values are equal.
                        b = IsGreater(_p.x, p.x) || IsEqual(_p.x, p.x) && IsGreater(_p.y, p.y);
                        break;
                    case Corner.UPPER_LEFT:
                        b = IsGreater(_p.y, p.y) || IsEqual(_p.y, p.y) && IsLess(_p.x, p.x);
                        break;
                    case Corner.LOWER_LEFT:
                        b = IsLess(_p.x, p.x) || IsEqual(_p.x, p.x) && IsLess(_p.y, p.y);
                        break;
                    case Corner.LOWER_RIGHT:
                        b = IsLess(_p.y, p.y) || IsEqual(_p.y, p.y) && IsGreater(_p.x, p.x);
                        break;
                    default:
                        break;
                }

                if (b)
                {
                    index = i;
                    p = _p;
                }
            }

            return index;
        }
    }

}
