/*
 * Five ushort levels, Shiny0 through Shiny4, each with a value equal to its suffix.
 */
namespace AlsaZo
{
    public enum OpenGLShiny : ushort
    {
        Shiny0 = 0,
        Shiny1 = 1,
        Shiny2 = 2,
        Shiny3 = 3,
        Shiny4 = 4,
    }
}
