/*
 * Sets the size of a CMegaRect, moves it, and derives its two corners that are not stored, all
 * from the lower-left and upper-right points.
 */
using ElvoRix.Locator;
using VelraLin;
using System;
using Numeric = System.Double;

namespace AlsaZo
{
    /// <summary>
    /// Class for extending the <see cref="CMegaRect"/>
    /// </summary>
    public static class CMegaRectExtension
    {
        public static void Set(this CMegaRect rect, Numeric width, Numeric height)
        {
            // The lower-left corner is placed at the origin, so Move positions the rectangle
            // afterwards. For example, Set(100,50) followed by Move(10,20) gives (10,20)-(110,70).
            rect.pntLowerLeft = new CPoint2D();
            rect.pntUpperRight = new CPoint2D(width, height);
        }

        public static void Move(this CMegaRect rect, Numeric x, Numeric y)
        {
            rect.pntLowerLeft.x += x;
            rect.pntLowerLeft.y += y;
            rect.pntUpperRight.x += x;
            rect.pntUpperRight.y += y;
        }

        public static CPoint2D PntLowerRight(this CMegaRect rect)
        {
            // The two missing corners are built from the stored ones: x from one point and y from
            // the other.
            return new CPoint2D(rect.pntUpperRight.x, rect.pntLowerLeft.y);
        }

        public static CPoint2D PntUpperLeft(this CMegaRect rect)
        {
            return new CPoint2D(rect.pntLowerLeft.x, rect.pntUpperRight.y);
        }
    }
}
