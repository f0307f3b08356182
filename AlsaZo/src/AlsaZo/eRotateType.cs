/*
 * Int modes: ByAngle is 0, the default, and UseOrient is 1.
 */
namespace AlsaZo
{
    public enum eRotateType : int
    {
        ByAngle = 0,
        UseOrient = 1,
    }
}
