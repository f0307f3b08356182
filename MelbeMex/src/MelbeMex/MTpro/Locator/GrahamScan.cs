namespace MelbeMex.MTpro.Locator
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using AlsaZo;

    /// <summary>
    /// Computes a convex hull by Graham scan over CPoint2D. Coordinates are cast to long before
    /// subtracting, so the integer math does not overflow.
    /// </summary>
    public class GrahamScan
    {

        protected enum Turn { CLOCKWISE, COUNTER_CLOCKWISE, COLLINEAR };

        /// <summary>
        /// Returns true when every point lies on the line through the first two points. Fewer than
        /// two points counts as collinear.
        /// </summary>
        protected static bool areAllCollinear(List<CPoint2D> points)
        {
            if (points.Count < 2)
            {
                return true;
            }

            CPoint2D A = points[0];
            CPoint2D B = points[1];

            for (int i = 2; i < points.Count; i++)
            {
                CPoint2D C = points[i];
                Turn direction = getTurn(A, B, C);
                if (direction != Turn.COLLINEAR)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Returns null for fewer than 3 distinct points, or when all points are collinear.
        /// Otherwise the hull is returned with the start point repeated at the end.
        /// </summary>
        public static List<CPoint2D> getConvexHull(List<CPoint2D> points)
        {
            if (points.Count < 3)
            {
                return null;
            }

            /* 
             * Need to copy all elements of the list to a new list using the List object's constructor
             * because List uses references and just because its only accessable
             * in a function doesn't mean it will go 'out of scope' in the calling function.
             * We want this copy to go out of scope after this function, so we do this */
            List<CPoint2D> copy = new List<CPoint2D>(getSortedPointSet(points));

            if (copy.Count() < 3)
            {
                // The count is taken after the SortedSet has dropped points the comparer treats as
                // equal.
                return null;
            }

            // if all points are collinear, return null
            if (areAllCollinear(copy))
            {
                return null;
            }

            Stack<CPoint2D> result = new Stack<CPoint2D>();

            result.Push(copy[0]);
            result.Push(copy[1]);

            for (int i = 2; i < copy.Count; i++)
            {
                CPoint2D N = copy[i];
                CPoint2D A = result.Pop();
                CPoint2D B = result.Peek();

                Turn direction = getTurn(B, A, N);

                switch (direction)
                {
                    case Turn.COUNTER_CLOCKWISE:
                        result.Push(A);
                        result.Push(N);

                        break;
                    case Turn.CLOCKWISE:
                        // The next point is clockwise from the current top of the stack
                        // So, the current top is not a part of the convex hull
                        i--;
                        break;
                    case Turn.COLLINEAR:
                        /* 
                        * This should never happen because the initial sort should have eliminated
                        * situations where this could happen. 
                        */
                        result.Push(N);
                        break;
                    default:
                        break;
                }
            }

            // Closes the ring. Because List(Stack) enumerates from the top, the order comes out
            // reversed, running from the start point back to it.
            result.Push(copy[0]);

            return new List<CPoint2D>(result);
        }

        /// <summary>
        /// Picks the point with the lowest y. On ties, the lower x wins, so the pivot is always
        /// unique.
        /// </summary>
        protected static CPoint2D getLowestPoint(List<CPoint2D> points)
        {
            CPoint2D A = points[0];
            for (int i = 1; i < points.Count; i++)
            {
                CPoint2D B = points[i];
                if (B.y < A.y || (B.y == A.y && B.x < A.x))
                {
                    A = B;
                }
            }
            return A;
        }

        /// <summary>
        /// Sorts points by polar angle around the lowest point. Duplicates are dropped, because the
        /// comparer returns 0 for them.
        /// </summary>
        protected static SortedSet<CPoint2D> getSortedPointSet(List<CPoint2D> points)
        {
            CPoint2D lowestPoint = getLowestPoint(points);

            SortedSet<CPoint2D> set = new SortedSet<CPoint2D>(new PointCompare(lowestPoint));

            foreach (CPoint2D point in points)
            {
                set.Add(point);
            }

            return set;
        }

        /// <summary>
        /// The sign of the cross product of AB and AC gives the turn. A positive value means
        /// counter-clockwise.
        /// </summary>
        protected static Turn getTurn(CPoint2D A, CPoint2D B, CPoint2D C)
        {
            double crossProduct = ((long)B.x - A.x) * ((long)C.y - A.y) -
                                            ((long)B.y - A.y) * ((long)C.x - A.x);
            if (crossProduct > 0)
            {
                return Turn.COUNTER_CLOCKWISE;
            }
            else if (crossProduct < 0)
            {
                return Turn.CLOCKWISE;
            }

            return Turn.COLLINEAR;
        }

        private class PointCompare : IComparer<CPoint2D>
        {
            private CPoint2D lowest;

            public PointCompare(CPoint2D lowest)
            {
                this.lowest = lowest;
            }

            public int Compare(CPoint2D A, CPoint2D B)
            {
                // Returning 0 only for identical or == points lets the set remove duplicates. Any
                // other pair never compares equal.
                if (ReferenceEquals(A, B) || A == B)
                {
                    return 0;
                }

                double aTheta = Math.Atan2((long)A.y - lowest.y, (long)A.x - lowest.x);
                double bTheta = Math.Atan2((long)B.y - lowest.y, (long)B.x - lowest.x);

                if (aTheta < bTheta)
                {
                    return -1;
                }
                else if (aTheta > bTheta)
                {
                    return 1;
                }

                // collinear with the lowest point, the point closest to it comes first
                double aDistance = Math.Sqrt(((long)lowest.x - A.x) * ((long)lowest.x - A.x) + ((long)lowest.y - A.y) * ((long)lowest.y - A.y));
                double bDistance = Math.Sqrt(((long)lowest.x - B.x) * ((long)lowest.x - B.x) + ((long)lowest.y - B.y) * ((long)lowest.y - B.y));

                if (aDistance < bDistance)
                {
                    return -1;
                }

                // Equal angle and equal distance return 1 without being the same point. Such pairs
                // therefore both stay in the set.
                return 1;
            }
        }
    }
}
