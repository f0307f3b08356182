/*
 * Shows bool values as two configurable texts and reads them back; subclasses such as
 * SawTypeConverter replace the default texts in their constructors.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ElvoRix
{
    /// <summary>
    /// pretvornik bool vrednosti v poljubni besedili
    /// </summary>
    public class MyBooleanConverter : BooleanConverter
    {
        protected string trueStr = "Da";
        protected string falseStr = "Ne";

        public MyBooleanConverter()
            : base()
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A bool becomes trueStr or falseStr whatever destinationType was requested; other
            // values go to BooleanConverter.
            if (value is bool)
            {
                if ((bool)value)
                    return trueStr;
                return falseStr;
            }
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
            // Only an exact, case-sensitive match with trueStr gives true; every other string,
            // including "True" when trueStr differs, gives false rather than an error.
            if (value is string)
                return (string)value == trueStr;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
