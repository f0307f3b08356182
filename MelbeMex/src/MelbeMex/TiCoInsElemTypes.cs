/*
 * Four values 0 to 3; an unset field holds None.
 */
namespace MelbeMex
{
    public enum TiCoInsElemTypes
    {
        None = 0,
        Element = 1,
        Position = 2,
        OnlyQuantity = 3
    }
}
