/*
 * Values run 0 to 7, but Macro is 3 here and 5 in ElementNodeTypes, so integer casts between the
 * two don't line up.
 */
namespace ElvoRix.MTpro
{
    /// <summary>Parameter for FormAddElement2.
    /// </summary>
    public enum FormAddElementElements
    {
        Cuboid = 0,
        Cylinder = 1,
        Prism = 2,
        Macro = 3,
        Sweep = 4,
        Profil = 5,
        MultiSegment = 6,
        CompositeMultiSegment = 7
    }
}
