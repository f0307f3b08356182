/*
 * Adds a debug text extension for CFcone that embeds its base ellipse's debug text and appends the
 * stored cosine and sine of the cone angle.
 */
using ElvoRix.Locator;


using MTpro;
using VelraLin;
using static AlsaZo.CElipExtension;
namespace AlsaZo
{
    public static class CFConeExtension
    {
        #region DebugString
        public static string DebugString(this CFcone cone)
        {
            // The base ellipse text comes from CElipExtension.
            return "CONE - base: " + cone.@base.DebugString() +
                        " cosA:" + cone.cosine_angle.ToString() +
                        " sinA:" + cone.sine_angle.ToString();
        }
        #endregion


    }
}
