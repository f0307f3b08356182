/*
 * Static helpers for number formatting, string parsing, tolerance comparisons, vector arithmetic,
 * angle conversion and dropping one axis of a 3D vector.
 */
using System;

namespace MTpro.PovRay
{
    internal class Utils
    {
        public static string fmt(double v)
        {
            return VelraLin.MtConvert.FormatUni(v, 5.0);
        }

        /// <summary>
        /// With a nonnegative length as its first argument, Atan2 gives an angle from 0 to π.
        /// </summary>
        public static double unsigned_angle(AlsaZo.CVector3D v1, AlsaZo.CVector3D v2)
        {
            var v = v1 * v2;
            return Math.Atan2(v.GetLength(), dot(v1, v2));
        }

        public static string normalizePath(string s)
        {
            return s.Replace('\\', '/');
        }

        /// <summary>
        /// end is inclusive: substring("abcdef", 1, 3) returns "bcd".
        /// </summary>
        public static string substring(string s, int start, int end)
        {
            return s.Substring(start, end - start + 1);
        }

        /// <summary>
        /// Only "1" and "true" count as true after trimming; the test is case-sensitive, so "True"
        /// gives false.
        /// </summary>
        public static bool toBool(string val)
        {
            val = val.Trim();
            return val.Equals("1") || val.Equals("true");
        }

        public static int toInt(string val)
        {
            return VelraLin.MtConvert.StrToInt(val);
        }

        /// <summary>
        /// The test is strict: a difference equal to eps counts as unequal, whereas eq accepts a
        /// difference equal to EPS.
        /// </summary>
        public static bool equals(double a, double b, double eps)
        {
            return Math.Abs(a - b) < eps;
        }

        public static bool equals(AlsaZo.CVector3D a, AlsaZo.CVector3D b, double eps)
        {
            return Utils.equals(a.x, b.x, eps) && Utils.equals(a.y, b.y, eps) && Utils.equals(a.z, b.z, eps);
        }

        public static double dot(AlsaZo.CVector3D a, AlsaZo.CVector3D b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static double lengthSquared(AlsaZo.CVector3D a)
        {
            return a.x * a.x + a.y * a.y + a.z * a.z;
        }

        public static bool eq(double a, double b)
        {
            return Math.Abs(a - b) <= Utils.EPS;
        }

        /// <summary>
        /// Public and mutable; eq, and through it maxAbsIndex, read it on every call.
        /// </summary>
        public static double EPS = 0.000001;

        /// <summary>
        /// Ties go to the lower axis: for (3, -3, 1) both x and y match the maximum, so 0 is
        /// returned.
        /// </summary>
        public static int maxAbsIndex(AlsaZo.CVector3D v)
        {
            var mx = Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z)));

            if (Utils.eq(mx, Math.Abs(v.x)))
            {
                return 0;
            }
            else if (Utils.eq(mx, Math.Abs(v.y)))
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// The factor is π/180, and deg divides by the same factor, so the two are inverses.
        /// </summary>
        public static double rad(double angle)
        {
            return 0.0174532925199432957692369076848861271344287188854172545609719144 * angle;
        }

        public static double deg(double angle)
        {
            return angle / 0.0174532925199432957692369076848861271344287188854172545609719144;
        }

        /// <summary>
        /// Returns null for any exclude other than 0, 1 or 2.
        /// </summary>
        public static AlsaZo.CVector2D toVector2D(AlsaZo.CVector3D v, int exclude)
        {
            switch (exclude)
            {
                case 0:
                    return new AlsaZo.CVector2D(v.y, v.z);

                case 1:
                    return new AlsaZo.CVector2D(v.x, v.z);

                case 2:
                    return new AlsaZo.CVector2D(v.x, v.y);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Works componentwise; a zero component in b gives an infinite or NaN result, not an
        /// exception.
        /// </summary>
        public static AlsaZo.CVector2D div(AlsaZo.CVector2D a, AlsaZo.CVector2D b)
        {
            return new AlsaZo.CVector2D(a.x / b.x, a.y / b.y);
        }

        public static AlsaZo.CVector2D mul(AlsaZo.CVector2D a, AlsaZo.CVector2D b)
        {
            return new AlsaZo.CVector2D(a.x * b.x, a.y * b.y);
        }

        public static AlsaZo.CVector2D sub(AlsaZo.CVector2D a, AlsaZo.CVector2D b)
        {
            return new AlsaZo.CVector2D(a.x - b.x, a.y - b.y);
        }

        public static AlsaZo.CVector2D add(AlsaZo.CVector2D a, AlsaZo.CVector2D b)
        {
            return new AlsaZo.CVector2D(a.x + b.x, a.y + b.y);
        }
    }
}
