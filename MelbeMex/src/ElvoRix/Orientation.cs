/*
 * Two orientations; an unset value is Portrait (0).
 */
namespace ElvoRix
{
    /// <summary>Orientations.
    /// </summary>
    public enum Orientation
    {
        Portrait = 0,
        Landscape = 1
    }
}
