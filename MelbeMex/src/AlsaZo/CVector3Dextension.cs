using System;
using System.Linq;
using ElvoRix.Locator;

using static System.Math;
using Numeric = System.Double;

namespace AlsaZo
{
    public static class CVector3DExtension
    {
        /// <summary>
        /// Keeps rounding error from pushing the cosine outside [-1, 1], where Math.Acos would
        /// return NaN.
        /// </summary>
        private static Numeric clamp(Numeric x, Numeric a, Numeric b)
        {

            return x < a ? a : (x > b ? b : x);
        }

        /// <summary>
        /// Returns the angle. Towards the reference
        /// </summary>
        /// <param name="vec1">The angle starts from this vector.</param>
        /// <param name="vec2">The angle ends at this vector</param>
        /// <param name="reference">The cross product will calculate towards this reference. Should be the normal vector if vec1 != vec2</param>
        /// <returns></returns>
        public static Numeric AngleTo(this CVector3D v1, CVector3D v2, CVector3D reference = null)
        {
            // Exact opposite and equal vectors are handled up front so they skip the division and
            // the cross product, which would be a zero vector for them.
            if (v1 == (-v2)) return Math.PI;
            if (v1 == v2) return 0;
            // A zero-length vector makes this a division by zero.
            Numeric dotProduct = CVector3D.DotProduct(v1, v2) / (v1.GetLength() * v2.GetLength());

            Numeric angle = Math.Acos(clamp(dotProduct, -1.0, 1.0));

            // Without a reference the result is in [0, PI]. With one it is in [0, 2*PI), and the
            // angle is measured counterclockwise about the reference.
            if (reference != null)
            {
                //if v2 is our origin/zero point --> return angle
                CVector3D cross = (v1 * v2).CreateUnitVector();

                // If the cross product points away from the reference, the turn is the long way
                // round. For example, 90 degrees becomes 270 degrees.
                angle = cross == reference ? angle : (2 * Math.PI) - angle;
            }

            return angle;
        }

        /// <summary>
        /// Returns the angle in DEGREES. Towards the reference
        /// </summary>
        /// <param name="vec1">The angle starts from this vector.</param>
        /// <param name="vec2">The angle ends at this vector</param>
        /// <param name="reference">The cross product will calculate towards this reference. Should be the normal vector if vec1 != vec2</param>
        /// <returns></returns>
        public static Numeric AngleDegTo(this CVector3D v1, CVector3D v2, CVector3D reference = null)
        {
            // Rounded to 5 decimals so near-equal angles compare as equal.
            return (Math.Round(VelraLin.MtConvert.RadToDeg(AngleTo(v1, v2, reference)), 5));
        }

        /// <summary>
        /// Converts a MegaCAD vector to a Graphics Library vector
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CVector3D ToGL(this CVector3D v)
        {
            // Maps Z-up to Y-up: (x, y, z) becomes (x, z, -y).
            return new CVector3D(v.x, v.z, -v.y);
        }



        /// <summary>
        /// Index 0, 1 or 2 selects x, y or z; any other index returns 0 instead of throwing.
        /// </summary>
        public static Numeric Get(this CVector3D v,int n)
        {
            switch (n)
            {
                case 0:
                    return v.x;
                case 1:
                    return v.y;
                case 2:
                    return v.z;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the matrix that rotates about the given unit axis by the given angle (radians).
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static CMat44 GetRotationMatrix(this CVector3D axis, Numeric angle)
        {
            CMat44 rotMat = new CMat44();
            Numeric cos = Math.Cos(angle);
            Numeric sin = Math.Sin(angle);
            Numeric x = axis.x;
            Numeric y = axis.y;
            Numeric z = axis.z;
            Numeric oneMinusCos = 1 - cos;

            rotMat.mat[0, 0] = cos + (x * x) * oneMinusCos;
            rotMat.mat[0, 1] = x * y * oneMinusCos - z * sin;
            rotMat.mat[0, 2] = x * z * oneMinusCos + y * sin;

            rotMat.mat[1, 0] = y * x * oneMinusCos + z * sin;
            rotMat.mat[1, 1] = cos + (y * y) * oneMinusCos;
            rotMat.mat[1, 2] = y * z * oneMinusCos - x * sin;

            rotMat.mat[2, 0] = z * x * oneMinusCos - y * sin;
            rotMat.mat[2, 1] = z * y * oneMinusCos + x * sin;
            rotMat.mat[2, 2] = cos + (z * z) * oneMinusCos;

            return rotMat;
        }

        public static CVector3D Round(this CVector3D v)
        {
            // Rounds to 6 decimals to suppress floating-point noise before comparisons.
            return new CVector3D(Math.Round(v.x, 6), Math.Round(v.y, 6), Math.Round(v.z, 6));
        }

        /// <summary>
        /// Returns vector perpendicular to self counter clockwise in the XY plane
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CVector3D PerpendicularCCW(this CVector3D v)
        {
            // Only x and y turn by 90 degrees; z is kept unchanged.
            return new CVector3D(-v.y, v.x, v.z);
        }

        /// <summary>
        /// Returns vector perpendicular to self clockwise in the XY plane
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CVector3D PerpendicularCW(this CVector3D v)
        {
            return new CVector3D(v.y, -v.x, v.z);
        }

        /// <summary>
        /// Returns a vector2d based on the KS of a vector3d.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="ks"></param>
        /// <returns></returns>
        public static CVector2D ToVector2D(this CVector3D v, int ks)
        {
            switch (ks)
            {
                case 1:
                    return new CVector2D(v.x, v.y);
                case 2:
                    return new CVector2D(v.x, v.z);
                case 5:
                    return new CVector2D(v.y, v.z);
                default:
                    throw new Exception("Invalid KS: " + ks);
            }
        }

        /// <summary>
        /// Rotates a vector about an axis. A vector along the axis is returned unchanged.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="axis"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static CVector3D RotateAboutAxis(this CVector3D v, CVector3D axis, Numeric angle)
        {
            // Along the axis the rotation changes nothing, so the vector is returned unchanged.
            // Only exact equality is detected.
            if (v == axis || v == -axis) return v;

            CMat44 rotMat = ElvoRix.Locator.Utils.RotateAboutAxis(axis, angle);
            return rotMat * v;
        }

        /// <summary>
        /// Returns the X and Y axes of the plane described by the normal n.
        /// </summary>
        /// <param name="n"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public static void GetXY(this CVector3D n, out CVector3D X, out CVector3D Y)
        {
            // A vertical normal has a zero horizontal part, and the unit vector of it is then
            // undefined.
            CVector3D horizontal = new CVector3D(n.x, n.y, 0).CreateUnitVector();
            // X lies horizontal in the plane; Y = n x X completes a right-handed frame.
            X = PerpendicularCCW(horizontal);
            Y = n * X;
        }
    }
}
