/*
 * Two values; an unset field reads as Elements (0).
 */
namespace MelbeMex
{
    public enum TypeEleMat
    {
        Elements = 0,
        Materials = 1
    }
}
