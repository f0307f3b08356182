/*
 * None is -1, so an unset field holds NORM (0).
 */
namespace MelbeMex
{
    public enum PovrsinaTypes
    {
        None = -1,
        NORM = 0,
        POST1 = 1,
        SOFT1 = 2,
        POST2 = 3,
        SOFT2 = 4
    }
}
