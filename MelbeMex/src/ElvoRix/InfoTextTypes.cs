/*
 * Numbered 1 to 16 with no zero member, so an unset field or default(InfoTextTypes) holds 0, which
 * matches none of the names and fails Enum.IsDefined.
 */
namespace ElvoRix
{
    public enum InfoTextTypes
    {
        PositionName = 1,
        ElementID = 2,
        ElementNr = 3,
        ElementDescription = 4,
        Remark1 = 5,
        Remark2 = 6,
        Remark3 = 7,
        PositionDescription = 8,
        PositionNameWithDescription = 9,
        PositionNameWithElementID = 10,
        PositionNameWithElementNr = 11,
        ElementIDWithElementDescription = 12,
        ElementNrWithElementDescription = 13,
        ElementIDWithElementKey = 14,
        ElementNrWithElementKey = 15,
        BlockElementID = 16
    }
}
