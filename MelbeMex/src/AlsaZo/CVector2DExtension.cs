using ElvoRix.Locator;
using VelraLin;
using System;
using System.Linq;
using static AlsaZo.CPoint3DExtension;
using static AlsaZo.CPoint2DExtension;
using Numeric = System.Double;

namespace AlsaZo
{
    /// <summary>
    /// Class for extending the <see cref="CVector2D"/> class
    /// </summary>
    public static class CVector2DExtension
    {
        /// <summary>
        /// Keeps the cosine inside the domain of Math.Acos.
        /// </summary>
        private static Numeric clamp(Numeric x, Numeric a, Numeric b)
        {
            return x < a ? a : (x > b ? b : x);
        }

        /// <summary>
        /// Returns the angle.
        /// </summary>
        /// <param name="vec1">The angle starts from this vector.</param>
        /// <param name="vec2">The angle ends at this vector</param>
        /// <returns></returns>
        public static Numeric AngleTo(this CVector2D v1, CVector2D v2)
        {
            if (v1 == (-v2)) return Math.PI;
            if (v1 == v2) return 0;
            // A zero-length vector makes this a division by zero.
            Numeric dotProduct = CVector3D.DotProduct(v1.ToVector3D(), v2.ToVector3D()) / (v1.GetLength() * v2.GetLength());

            return Math.Acos(clamp(dotProduct, -1.0, 1.0));
        }

        /// <summary>
        /// Returns the angle in DEGREES.
        /// </summary>
        /// <param name="vec1">The angle starts from this vector.</param>
        /// <param name="vec2">The angle ends at this vector</param>
        /// <returns></returns>
        public static Numeric AngleDegTo(this CVector2D v1, CVector2D v2)
        {
            // Rounded to 5 decimals to damp floating-point noise.
            return (Math.Round(VelraLin.MtConvert.RadToDeg(AngleTo(v1, v2)), 5));
        }

        public static CVector2D Round(this CVector2D v)
        {
            return new CVector2D(Math.Round(v.x, 6), Math.Round(v.y, 6));
        }

        /// <summary>
        /// Returns vector perpendicular to self counter clockwise
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CVector2D PerpendicularCCW(this CVector2D v)
        {
            return new CVector2D(-v.y, v.x);
        }

        /// <summary>
        /// Returns vector perpendicular to self clockwise
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CVector2D PerpendicularCW(this CVector2D v)
        {
            return new CVector2D(v.y, -v.x);
        }

        /// <summary>
        /// Returns a vector3d based on the KS of a vector2d.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ks"></param>
        /// <returns></returns>
        public static CVector3D ToVector3D(this CVector2D v, int ks)
        {
            // ks uses the same plane codes as ToPoint3D, and an unknown ks throws there.
            return v.ToPoint2D().ToPoint3D(ks).ToVector3D();
        }
    }
}
