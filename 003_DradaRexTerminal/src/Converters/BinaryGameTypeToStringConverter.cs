/*
 * Turns a BinaryGameType value into a localized label for WPF binding, joining the two outcome
 * names with a slash for paired game types. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.Converters
{
    public class BinaryGameTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is BinaryGameType)
            {
                BinaryGameType type = (BinaryGameType)value;
                switch (type)
                {
                    case BinaryGameType.UpDown:
                        return Strings.GEN_Up + "/" + Strings.GEN_Down;
                    case BinaryGameType.EvenOdd:
                        return Strings.GEN_Even + "/" + Strings.GEN_Odd;
                    case BinaryGameType.BigSmall:
                        return Strings.GEN_Big+ "/" + Strings.GEN_Small;
                    // Range has a single label rather than a pair of outcomes.
                    case BinaryGameType.Range:
                        return Strings.GEN_Range;
                }
            }
            // Any input that is not a BinaryGameType, including null, or an enum value outside
            // these four cases yields null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that writes the label back to the source would throw here.
            throw new NotSupportedException();
        }

    }
}
