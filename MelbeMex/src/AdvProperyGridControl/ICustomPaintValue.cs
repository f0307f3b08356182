/*
 * Contract for returning an image that paints a value, given its type-descriptor context.
 */
using System.ComponentModel;
using System.Drawing;

namespace AdvProperyGridControl
{
    public interface ICustomPaintValue
    {
        Image CustomPaintValue(ITypeDescriptorContext context, object value);
    }
}
