/*
 * Adds a debug text extension for CElip that joins the centre, the major radius and the start and
 * end angles into one labelled line.
 */
using ElvoRix.Locator;
using VelraLin;
namespace AlsaZo
{
    public static class CElipExtension
    {
        public static string DebugString(this CElip e)
        {
            // Shows only the major radius.
            return "ELLIPSE - c:" + e.centre.ToString() +
                " r:" + e.major_radius.ToString() +
                " a1:" + e.start_angle.ToString() +
                " a2:" + e.end_angle.ToString();
        }
    }
}
