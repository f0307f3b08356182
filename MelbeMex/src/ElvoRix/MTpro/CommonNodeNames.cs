/*
 * Six members numbered 0 to 5; an unset value reads Interiors.
 */
namespace ElvoRix.MTpro
{
    public enum CommonNodeNames
    {
        Interiors = 0,
        Fronts = 1,
        Drawers = 2,
        Bases = 3,
        Worktops = 4,
        Doubles = 5
    }
}
