/*
 * Int modes: Angle is 0 (the default), Diff is 1 and LCrv is 2.
 */
namespace AlsaZo
{
    public enum eScaleType : int
    {
        Angle = 0,
        Diff = 1,
        LCrv = 2,
    }
}
