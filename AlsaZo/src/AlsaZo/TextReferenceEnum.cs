/*
 * Nine byte codes, 0 to 8, with the bottom row first and each row running left to right.
 */
namespace AlsaZo
{
    public enum TextReferenceEnum : byte
    {
        BottomLeft = 0,
        BottomMiddle,
        BottomRight,
        MiddleLeft,
        MiddleMiddle,
        MiddleRight,
        TopLeft,
        TopMiddle,
        TopRight,
    }
}
