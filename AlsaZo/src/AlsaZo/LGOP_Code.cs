/*
 * Unsigned operation codes 1 to 0x13 for navigation, lookups, getting and setting data, insertion,
 * moving, checking and deletion.
 */
namespace AlsaZo
{
    public enum LGOP_Code : uint
    {
        LGOP_GetNext = 0x1,
        LGOP_GetChild = 0x2,
        LGOP_GetPrev = 0x3,
        LGOP_GetParent = 0x4,
        LGOP_LinearNext = 0x5,
        LGOP_VisibleNext = 0x6,
        LGOP_LastChild = 0x7,
        LGOP_FindNum = 0x8,
        LGOP_FindVisi = 0x9,
        LGOP_FindIndex = 0xa,
        LGOP_GetData = 0xb,
        LGOP_SetData = 0xc,
        /// <summary>
        /// Insert, move and check each come as a pair, one AsChild and one AsNext.
        /// </summary>
        LGOP_Ins_AsChild = 0xd,
        LGOP_Ins_AsNext = 0xe,
        LGOP_Mov_AsChild = 0xf,
        LGOP_Mov_AsNext = 0x10,
        LGOP_Chk_AsChild = 0x11,
        LGOP_Chk_AsNext = 0x12,
        LGOP_Delete = 0x13,
    }
}
