using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace DradaRex.Core
{
    /// <summary>
    /// Converts enum values to the Description of their DisplayAttribute. T is only constrained to
    /// struct, and Initialize reads public static fields, which for an enum are its members.
    /// </summary>
    public class CustomEnumTypeConverter<T> : TypeConverter where T : struct
    {
        /// <summary>
        /// Static fields in a generic class exist once per closed type, so each T has its own cache.
        /// </summary>
        private static readonly Dictionary<T, DisplayAttribute> _toStringLocalized = new Dictionary<T, DisplayAttribute>();

        /// <summary>
        /// The cache is filled once per T before the first use of the type, so the static
        /// GetDescription works without a converter instance.
        /// </summary>
        static CustomEnumTypeConverter()
        {
            Initialize();
        }

        protected static void Initialize()
        {
            foreach (FieldInfo fieldInfo in typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                T sourceValue = (T)fieldInfo.GetValue(null);
                // Indexer assignment instead of Add, so enum aliases sharing one value overwrite
                // each other instead of throwing on a duplicate key.
                _toStringLocalized[sourceValue] = GetDisplayAttribute(sourceValue);
            }
        }

        /// <summary>
        /// Converts option value to it description string.
        /// </summary>
        /// <param name="optionValue">Option value to convert.</param>
        /// <returns>A string that represents the optionValue.</returns>
        public static string GetDescription(T optionValue)
        {
            // Values that are absent from the cache or have no DisplayAttribute fall back to the
            // plain member name.
            if (_toStringLocalized.ContainsKey(optionValue))
            {
                DisplayAttribute attribute = _toStringLocalized[optionValue];
                if (attribute != null)
                {
                    // DisplayAttribute.GetDescription resolves the text through ResourceType when
                    // one is set, otherwise it returns Description directly.
                    return attribute.GetDescription();
                }
            }
            return optionValue.ToString();
        }

        private static DisplayAttribute GetDisplayAttribute(T optionValue)
        {
            string description = optionValue.ToString();
            // Looks the field up by member name, so for aliased values the attribute comes from
            // whichever name ToString returns.
            FieldInfo fieldInfo = typeof(T).GetField(description);

            if (Attribute.IsDefined(fieldInfo, typeof(DisplayAttribute)))
            {
                return (DisplayAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DisplayAttribute));
            }
            return null;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Unboxes before the destination type is checked. A null or non-T value throws here
            // for any destination type.
            T optionValue = (T)value;
            if (destinationType == typeof(string) && _toStringLocalized.ContainsKey(optionValue))
            {
                DisplayAttribute attribute = _toStringLocalized[optionValue];
                if (attribute != null)
                {
                    return attribute.GetDescription();
                }
            }
            // Values with no attribute reach the base converter, which turns them into strings
            // through ToString.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {

            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Turns a description back into its value; any other text is read as a member name.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (KeyValuePair<T, DisplayAttribute> pair in _toStringLocalized)
                {
                    if (pair.Value != null && pair.Value.GetDescription() == text)
                        return pair.Key;
                }
                return Enum.Parse(typeof(T), text);
            }
            return base.ConvertFrom(context, culture, value);
        }

    }
}
