using ElvoRix.Locator;
using MTpro;
using VelraLin;
using System;
using System.Linq;
using static ElvoRix.Locator.Utils;
using Numeric = System.Double;

namespace AlsaZo
{
    /// <summary>
    /// Class for extending the <see cref="CPoint3D"/> class
    /// </summary>
    public static class CPoint3DExtension
    {
        /// <summary>
        /// get x, y, z of point by number
        /// </summary>
        /// <param name="p"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static Numeric Get(this CPoint3D v, int n)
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
        /// Copies the members of another point into this point.
        /// </summary>
        /// <param name="p1">The point.</param>
        /// <param name="p2">Other point.</param>
        public static void Set(this CPoint3D p, CPoint3D other)
        {
            // Copies the members one by one, so p keeps its own instance.
            p.x = other.x;
            p.y = other.y;
            p.z = other.z;
        }

        /// <summary>
        /// Set x, y or z by number
        /// </summary>
        /// <param name="p"></param>
        /// <param name="n"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CPoint3D Set(this CPoint3D p, int n, Numeric v)
        {
            switch (n)
            {
                case 0:
                    p.x = v;
                    break;
                case 1:
                    p.y = v;
                    break;
                case 2:
                    p.z = v;
                    break;
            }

            return p;
        }


        /// <summary>
        /// Rotates a point with the given matrix about the rotation origin (the zero point if none is given)
        /// </summary>
        /// <param name="indicated_point"></param>
        /// <returns></returns>
        public static CPoint3D Rotate(this CPoint3D p, CMat44 rotationMatrix, CPoint3D rotationOrigin = null)
        {
            // A missing origin means rotating about (0,0,0).
            if (rotationOrigin == null)
            {
                rotationOrigin = new CPoint3D();
            }

            // Shifts the point to the origin, rotates it, then shifts it back.
            return (rotationMatrix * (-rotationOrigin + p)) + rotationOrigin;
        }

        /// <summary>
        /// Converts a MC point to a GL point.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static CPoint3D ToGL(this CPoint3D p)
        {
            // Same Z-up to Y-up mapping as the vector ToGL.
            return new CPoint3D(p.x, p.z, -p.y);
        }

        /// <summary>
        /// Rounds a point
        /// </summary>
        /// <param name="p"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static CPoint3D Round(this CPoint3D p, int decimals = 6)
        {
            // The default of 6 decimals matches the vector Round.
            return new CPoint3D(Math.Round(p.x, decimals), Math.Round(p.y, decimals), Math.Round(p.z, decimals));
        }

        /// <summary>
        /// Returns a 2d point based on ks of 3d point
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ks"></param>
        /// <returns></returns>
        public static CPoint2D ToPoint2D(this CPoint3D p, int ks)
        {
            switch (ks)
            {
                case 1:
                    return new CPoint2D(p.x, p.y);
                case 2:
                    return new CPoint2D(p.x, p.z);
                case 5:
                    return new CPoint2D(p.y, p.z);
                default:
                    throw new Exception("Invalid KS: " + ks);
            }
        }

        /// <summary>
        /// Copied from UPVO.vb
        /// </summary>
        /// <param name="p"></param>
        /// <param name="currentN"></param>
        /// <returns></returns>
        public static CPoint3D ToXY(this CPoint3D p, CVector3D currentN)
		{
			// Rotates the point so that currentN maps onto (0,0,-1). If currentN is parallel to
			// that vector, the X axis is used as the rotation axis.
			CVector3D YVector = new CVector3D(0, 0, -1);
			CVector3D rotAxis = YVector * currentN;
			if (rotAxis % rotAxis == 0)
			{
				rotAxis = new CVector3D(1, 0, 0);
			}
			rotAxis = rotAxis.CreateUnitVector();
			// The signed angle, in radians, is measured about the rotation axis.
			Numeric cosAngle = CVector3DExtension.AngleTo(currentN, YVector, rotAxis);
			CMat44 rotMat = ElvoRix.Locator.Utils.RotateAboutAxis(rotAxis, cosAngle);
			return rotMat * p;
		}

		/// <summary>
		/// Copied from Upvo.vb
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="srcAxisX"></param>
		/// <param name="srcAxisY"></param>
		/// <param name="srcOrigin"></param>
		/// <returns></returns>
		public static CPoint3D RebaseXY(this CPoint3D p, CVector3D srcAxisX, CVector3D srcAxisY, CPoint3D srcOrigin)
		{
			// % is used here as the dot product, so each line projects the offset onto one source
			// axis. For example, with X = (0,1,0) and an offset of (0,3,0), x = 3.
			Numeric x = srcAxisX % (p - srcOrigin);
			Numeric y = srcAxisY % (p - srcOrigin);
			// The third axis is X x Y, which keeps the frame right-handed.
			Numeric z = (srcAxisX * srcAxisY) % (p - srcOrigin);
			return (new CVector3D(1, 0, 0) * x + new CVector3D(0, 1, 0) * y + new CVector3D(0, 0, 1) * z).ToPoint3D();
		}

		public static CPoint3D RebaseXY(this CPoint3D p, CVector3D n, CPoint3D srcOrigin)
		{
			CVector3D srcXVector, srcYVector;
			n.GetXY(out srcXVector, out srcYVector);
			Numeric x = srcXVector % (p - srcOrigin);
			Numeric y = srcYVector % (p - srcOrigin);
			Numeric z = n % (p - srcOrigin);
			// Rounded to 6 decimals to drop noise from the projections.
			return (new CVector3D(1, 0, 0) * x + new CVector3D(0, 1, 0) * y + new CVector3D(0, 0, 1) * z).Round().ToPoint3D();
		}
	}
}
