/*
 * Int options with None, which is zero, as the single defined value.
 */
namespace AlsaZo
{
    public enum ProfilToContourFlags : int
    {
        None = 0
    }
}
