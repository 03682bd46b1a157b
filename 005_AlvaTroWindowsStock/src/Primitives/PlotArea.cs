/*
 * A content control that, on each measure pass, replaces its content with a new rectangle sized to
 * Chart.PlotAreaInnerSize and filled with Background. When Stroke is set, the rectangle is also
 * outlined with Stroke and StrokeThickness. Chart must be assigned before measuring.
 */
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace AlvaTro.Windows.Stock.Primitives
{
	public class PlotArea : ContentControl
	{
		public Chart Chart { get; internal set; }

		public Brush Stroke { get; set; }

		public double StrokeThickness { get; set; }

		protected override Size MeasureOverride(Size availableSize)
		{
			Rectangle rect = new Rectangle();
			rect.Width = Chart.PlotAreaInnerSize.Width;
			rect.Height = Chart.PlotAreaInnerSize.Height;
			if (Stroke != null)
			{
				rect.Stroke = Stroke;
				rect.StrokeThickness = StrokeThickness;
				rect.StrokeLineJoin = PenLineJoin.Round;
			}
			rect.Fill = this.Background;
			this.Content = rect;

			return base.MeasureOverride(availableSize);
		}

	}
}
