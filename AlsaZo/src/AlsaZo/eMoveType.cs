/*
 * Int codes: PathMoved is 0, the default, and ProfMoved is 1.
 */
namespace AlsaZo
{
    public enum eMoveType : int
    {
        PathMoved = 0,
        ProfMoved = 1,
    }
}
