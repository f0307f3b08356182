/*
 * Two internal two-value enums; an unset value is the zero member.
 */
namespace MelbeMex
{
    enum TableType
    {
        MatConti = 0,
        MatSupp = 1
    };

    enum TableTypeElements
    {
        ElemExtraMat = 0,
        ElemCnc = 1
    };
}
