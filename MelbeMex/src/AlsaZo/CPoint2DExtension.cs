using ElvoRix.Locator;
using VelraLin;
using System;
using NetTopologySuite.Geometries;
using Numeric = System.Double;

namespace AlsaZo
{
    /// <summary>
    /// Class for extending the <see cref="CPoint2D"/> class
    /// </summary>
    public static class CPoint2DExtension
    {
        /// <summary>
        /// Converts a CPoint2D to an NTS coordinate.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <returns>The coordinate.</returns>
        public static Coordinate ToCoordinate(this CPoint2D p)
        {
            // The resulting coordinate carries no Z.
            return new Coordinate(p.x, p.y);
        }




        /// <summary>
        /// Returns a 3d point based on ks of 2d point
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ks"></param>
        /// <returns></returns>
        public static CPoint3D ToPoint3D(this CPoint2D p, int ks)
        {
            switch (ks)
            {
                case 1:
                    return new CPoint3D(p.x, p.y, 0);
                case 2:
                    return new CPoint3D(p.x, 0, p.y);
                case 5:
                    return new CPoint3D(0, p.x, p.y);
                default:
                    // Any other plane code throws.
                    throw new Exception("Invalid KS: " + ks);
            }
        }

        public static Numeric DotProduct(this CVector2D vec1, CVector2D vec2)
        {
            return vec1.x * vec2.x + vec1.y * vec2.y;
        }

        /// <summary>
        /// The array order is x, then y.
        /// </summary>
        public static Numeric[] ToArray(this CPoint2D p)
        {
            return new Numeric[] { p.x, p.y };
        }

    }
}
