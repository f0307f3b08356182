/*
 * Three alignments, implicitly numbered 0, 1 and 2 in declaration order.
 */
namespace MelbeMex
{
    public enum ComboBoxColumnAlignment
    {
        Left,
        Center,
        Right
    }
}
