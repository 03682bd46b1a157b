/*
 * Converts a Color to and from text of eight hex digits, alpha first. Parsing packs the four
 * channels into one uint, high byte first, and formatting writes them back in that order with the
 * invariant culture. Any other source or target type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DradaRex.TradeRobots.Api
{
    /// <summary>
    /// Converts a <c>Color</c> to and from its "#AARRGGBB" text form.
    /// </summary>
    public class ColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);

            // Example: "#80FF0000" parses to 0x80FF0000, giving A=0x80, R=0xFF, G=0, B=0. Shorter
            // text fills from the low byte, so "FF" gives a zero-alpha blue. Non-hex text makes
            // uint.Parse throw.
            uint argb = uint.Parse(text.Trim().TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Color)
            {
                Color color = (Color)value;
                // X2 pads each byte to two uppercase digits, so the result is always '#' plus
                // eight digits, which ConvertFrom reads back unchanged.
                return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
