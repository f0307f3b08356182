using System;
using ElvoRix.Locator;
using VelraLin;
using Numeric = System.Double;

namespace AlsaZo
{
    /// <summary>
    /// Class for extending the <see cref="CLin3D"/> class
    /// </summary>
    public static class CLin3DExtension
    {
        public static string DebugString(this CLin3D l)
        {
            // Human-readable form of the line, for debug output.
            return "LINE: " + l.pntStart.ToString() + " - " + l.pntEnd.ToString();
        }

        /// <summary>
        /// The midpoint of the line.
        /// </summary>
        public static CPoint3D PntCenter(this CLin3D l)
        {
            return (0.5 * (l.pntStart + l.pntEnd));
        }

        /// <summary>
        /// Returns the length
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public static Numeric GetLength(this CLin3D l)
        {
            // The straight-line distance from start to end.
            return l.pntStart.DistanceToPoint(l.pntEnd);
        }

        /// <summary>
        /// Returns the unit vector that describes the lines direction
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public static CVector3D GetDir(this CLin3D l)
        {
            // A zero-length line has no direction.
            return (l.pntEnd - l.pntStart).CreateUnitVector();
        }

        /// <summary>
        /// Returns the distance between two parallel lines
        /// </summary>
        /// <param name="l1"></param>
        /// <param name="l2"></param>
        /// <returns></returns>
        public static Numeric ParallelDistanceTo(this CLin3D l1, CLin3D l2)
        {
            // Lines that are not parallel give NaN instead of a distance. The parallel check allows
            // for rounding in the directions.
            if (!l1.IsParallelTo(l2))
                return Double.NaN;
            //Try and draw a picture. It helps.
            CVector3D lineDispl = l2.pntStart - l1.pntStart;

            //get a unit vector representing the direction.
            CVector3D l1dir = (l1.pntEnd - l1.pntStart).CreateUnitVector();

            //cross product of the line direction and line displacement gives us distance.
            // |d x v| with a unit d is the perpendicular distance from l2's start to l1's line.
            return (l1dir * lineDispl).GetLength();
        }

        /// <summary>
        /// A line counts as parallel whether it runs the same way or the opposite way.
        /// </summary>
        private static bool IsParallelTo(this CLin3D l1, CLin3D l2)
        {
            return ElvoRix.Compare.IsZero((l1.GetDir() * l2.GetDir()).GetLength());
        }

        public static void Reverse(this CLin3D l)
        {
            // The points are cloned so the two ends never share an instance.
            CPoint3D pnt = l.pntStart.Clone();
            l.pntStart = l.pntEnd.Clone();
            l.pntEnd = pnt;
        }


    }
}
