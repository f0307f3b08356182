/*
 * Three access levels 0 to 2; an unset value is Deny.
 */
namespace MelbeMex
{
    public enum RightsTypes
    {
        Deny = 0,
        ReadOnly = 1,
        Full = 2
    }
}
