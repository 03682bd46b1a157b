using System.Windows;
using System.Windows.Media;

namespace AlvaTro.Windows.Stock.Util
{
	/// <summary>
	/// Property changed callbacks that invalidate the element whose property changed. A
	/// DependencyObject that is not a UIElement is left alone.
	/// </summary>
	public static class ElementInvalidator
	{
		public static void PropertyChanged_InvalidateVisual(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Invalidate(d, InvalidationType.Visual);
		}

		public static void PropertyChanged_InvalidateMeasure(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Invalidate(d, InvalidationType.Measure);
		}

		public static void PropertyChanged_InvalidateMeasureArrangeVisual(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Invalidate(d, InvalidationType.Measure | InvalidationType.Arrange | InvalidationType.Visual);
		}

		public static void PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Invalidate(d, InvalidationType.Measure | InvalidationType.Arrange | InvalidationType.Visual | InvalidationType.ParentMeasure | InvalidationType.ParentArrange);
		}

		/// <summary>
		/// The parent flags act on the visual parent, when there is one.
		/// </summary>
		private static void Invalidate(DependencyObject d, InvalidationType type)
		{
			UIElement element = d as UIElement;
			if (element == null)
				return;
			if ((type & InvalidationType.Measure) != 0)
				element.InvalidateMeasure();
			if ((type & InvalidationType.Arrange) != 0)
				element.InvalidateArrange();
			if ((type & InvalidationType.Visual) != 0)
				element.InvalidateVisual();

			UIElement parent = VisualTreeHelper.GetParent(element) as UIElement;
			if (parent != null)
			{
				if ((type & InvalidationType.ParentMeasure) != 0)
					parent.InvalidateMeasure();
				if ((type & InvalidationType.ParentArrange) != 0)
					parent.InvalidateArrange();
			}
		}
	}
}
