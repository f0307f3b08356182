/*
 * Int selection modes numbered 0 to 17 without gaps; the default value, 0, is SELECT_Single.
 */
namespace AlsaZo
{
    public enum SelectMode : int
    {
        SELECT_Single = 0,
        SELECT_Scr = 1,
        /// <summary>
        /// SELECT_Rec (2) and SELECT_Rect (3) are separate values, although their names are
        /// similar.
        /// </summary>
        SELECT_Rec = 2,
        SELECT_Rect = 3,
        SELECT_Plg = 4,
        SELECT_Plgt = 5,
        SELECT_Clin = 6,
        SELECT_Grp = 7,
        SELECT_Lay = 8,
        SELECT_Col = 9,
        SELECT_Stl = 10,
        SELECT_Wid = 11,
        SELECT_Pat = 12,
        SELECT_Pln = 13,
        SELECT_Area = 14,
        SELECT_AreaIns = 15,
        SELECT_Edge = 16,
        SELECT_Auto = 17,
    }
}
