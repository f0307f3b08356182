using System;
using System.ComponentModel;
using System.Reflection;

namespace MelbeMex
{
    /// <summary>
    /// Texts for enum values shown in lists and tabs.
    /// </summary>
    public static class InputBoxListType
    {
        /// <summary>
        /// The value's Description attribute (translated for DescriptionEx); without one, or when
        /// it is empty, the translation of "value.Description", else the value's name.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            if (!string.IsNullOrEmpty(attribute?.Description))
                return attribute.Description;
            return value.ToString().GetDescription();
        }
    }
}
