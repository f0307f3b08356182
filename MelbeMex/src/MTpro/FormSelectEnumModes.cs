/*
 * Four modes 0 to 3; an unset field holds ElementType.
 */
namespace MTpro
{
    public enum FormSelectEnumModes
    {
        ElementType = 0,
        ComplexType = 1,
        Operation = 2,
        ComplexOperation = 3
    }
}
