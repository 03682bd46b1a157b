/*
 * A serializable ARGB color stored as four byte channels, with factories for an explicit alpha or
 * an opaque RGB color.
 */
using System;
using System.ComponentModel;

namespace DradaRex.TradeRobots.Api
{
    [TypeConverter(typeof(ColorConverter))]
    [Serializable]
    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public static Color FromRgb(byte r, byte g, byte b)
        {
            // Alpha is fixed at 255, so colors built here are fully opaque.
            return new Color { A = 255, R = r, G = g, B = b };
        }
    }
}
