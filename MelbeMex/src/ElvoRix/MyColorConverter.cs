using System;
using System.ComponentModel;
using System.Globalization;

namespace ElvoRix
{
    /// <summary>
    /// Shows a <see cref="Colour"/> in the property grid as its text and reads that text back.
    /// </summary>
    public class MyColorConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Colour)
                return value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The text has the form Colour.ToString writes, "n: [R, G, B]".
            if (value is string)
                return Colour.Parse((string)value);
            return base.ConvertFrom(context, culture, value);
        }
    }
}
