/*
 * Four rotation choices 0 to 3; an unset field holds NoRotate.
 */
namespace MelbeMex
{
    public enum LegRotationTypes
    {
        NoRotate = 0,
        Rotate90 = 1,
        Rotate180 = 2,
        RotateFront180 = 3
    }
}
