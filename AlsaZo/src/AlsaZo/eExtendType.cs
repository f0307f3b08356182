/*
 * Int modes: Extend is 0 (the default), Round is 1 and Trim is 2.
 */
namespace AlsaZo
{
    public enum eExtendType : int
    {
        Extend = 0,
        Round = 1,
        Trim = 2,
    }
}
