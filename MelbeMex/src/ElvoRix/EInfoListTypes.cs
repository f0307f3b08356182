/*
 * Values 0 to 4; an unset field holds All.
 */
namespace ElvoRix
{
    public enum EInfoListTypes
    {
        All = 0,
        Sel = 1,
        SelP = 2,
        Single = 3,
        Table = 4
    }
}
