using ElvoRix.Locator;

namespace AlsaZo
{
    /// <summary>
    /// Class for extending the <see cref="CPlane"/> class
    /// </summary>
    public static class CPlaneExtension
    {
        public static string DebugString(this CPlane plane)
        {
            // Debug text with the base point and the normal.
            return "PLANE - BPT: " + plane.bpt.ToString() + " - NORMAL: " + plane.normal.ToString();
        }
    }
}
