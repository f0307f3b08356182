/*
 * Byte codes 0 to 2 for StlGratAny, StlGratRect and StlGratSquare.
 */
namespace AlsaZo
{
    public enum StlGridAspect : byte
    {
        StlGratAny = 0x0,
        StlGratRect = 0x1,
        StlGratSquare = 0x2,
    }
}
