using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AlvaTro.Windows.Stock.Data;

namespace AlvaTro.Windows.Stock.Primitives
{
	/// <summary>
	/// A button of the PeriodSelector that zooms to Quantity times Interval. Quantity NaN shows
	/// the whole data set, 0 the current interval up to the end date. Its Content is the caption.
	/// </summary>
	public class PresetPeriodButton : Button
	{
		public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(DataGroupingInterval), typeof(PresetPeriodButton), new PropertyMetadata(DataGroupingInterval.Day));
		public static readonly DependencyProperty QuantityProperty = DependencyProperty.Register("Quantity", typeof(double), typeof(PresetPeriodButton), new PropertyMetadata(double.NaN));

		[Category("Behavior")]
		public DataGroupingInterval Interval
		{
			get { return (DataGroupingInterval)GetValue(IntervalProperty); }
			set { SetValue(IntervalProperty, value); }
		}

		[Category("Behavior")]
		public double Quantity
		{
			get { return (double)GetValue(QuantityProperty); }
			set { SetValue(QuantityProperty, value); }
		}
	}
}
