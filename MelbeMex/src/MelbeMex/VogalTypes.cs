/*
 * None is -1, so an unset field holds L (0), not None.
 */
namespace MelbeMex
{
    public enum VogalTypes
    {
        None = -1,
        L = 0,
        B = 1,
        G = 2,
        D = 3
    }
}
