/*
 * Int primitive kinds Face (1) and Triangle (2); zero is not defined.
 */
namespace AlsaZo
{
    public enum TesselateBodyPrimitiveEnum : int
    {
        Face = 1,
        Triangle = 2,
    }
}
