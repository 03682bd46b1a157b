using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AlvaTro.Windows.Stock.Util
{
	/// <summary>
	/// Shows a DateTime with the .NET format string given as the converter parameter, and parses
	/// typed text back. Text that is not a date leaves the source unchanged.
	/// </summary>
	public class DateTimeToFormattedStringValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return ((DateTime)value).ToString((string)parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			DateTime date;
			if (DateTime.TryParse((string)value, culture, DateTimeStyles.None, out date))
				return date;
			return DependencyProperty.UnsetValue;
		}
	}
}
