/*
 * Six positions 0 to 5; an unset field holds Top.
 */
namespace MTpro
{
    public enum HandleProfilePosition
    {
        Top = 0,
        Middle = 1,
        Bottom = 2,
        Left = 3,
        Right = 4,
        CorpusBottom = 5
    }
}
