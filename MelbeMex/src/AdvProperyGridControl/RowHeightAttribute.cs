using System;

namespace AdvProperyGridControl
{
    /// <summary>
    /// Gives a property's row in the grid its own height in pixels instead of the default.
    /// </summary>
    public class RowHeightAttribute : Attribute
    {
        public int Value { get; set; }

        public RowHeightAttribute(int value)
        {
            Value = value;
        }
    }
}
