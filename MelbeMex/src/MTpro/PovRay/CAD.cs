using AlsaZo;

namespace MTpro.PovRay
{
    /// <summary>
    /// Conversion of drawing vectors (Z up) to scene vectors (Y up).
    /// </summary>
    internal static class CAD
    {
        public static CVector3D toGL(CVector3D v)
        {
            return v.ToGL();
        }

        /// <summary>
        /// Scales first, then converts, as the object vertices are.
        /// </summary>
        public static CVector3D toGL(CVector3D v, double scale)
        {
            return (v * scale).ToGL();
        }
    }
}
