/*
 * Two values; an unset field holds FixedDimension (0).
 */
namespace ElvoRix.MTpro
{

    /// <summary>Actions.
    /// </summary>
    public enum BlockActions
    {
        FixedDimension = 0,

        Parametric = 1
    }
}
