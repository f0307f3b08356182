/*
 * Byte alignment codes: Left is 0, Right is 1 and Center is 2.
 */
namespace AlsaZo
{
    public enum TextAlignmentEnum : byte
    {
        Left = 0x0,
        Right = 0x1,
        Center = 0x2,
    }
}
