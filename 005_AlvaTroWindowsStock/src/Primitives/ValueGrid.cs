using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace AlvaTro.Windows.Stock.Primitives
{
	/// <summary>
	/// Horizontal grid lines at the value axis's grid values, from CalculatedMinimum in steps of
	/// Step.
	/// </summary>
	public class ValueGrid : PlotGrid
	{
		public static readonly DependencyProperty CountHintProperty = DependencyProperty.Register("CountHint", typeof(int), typeof(ValueGrid), new PropertyMetadata(5));

		public ValueAxis Axis { get; internal set; }

		/// <summary>
		/// Number of grid intervals the axis aims at while it has no height to work it out from.
		/// </summary>
		[Category("Appearance")]
		public int CountHint
		{
			get { return (int)GetValue(CountHintProperty); }
			set { SetValue(CountHintProperty, value); }
		}

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			if (Axis == null)
				return;
			Pen pen = new Pen(Stroke, StrokeThickness) { DashStyle = DashArray != null ? new DashStyle(DashArray, 0) : DashStyles.Solid };
			for (int i = 0; i <= Axis.GridCount; i++)
			{
				double y = Axis.GetCoordinateByValue(Axis.CalculatedMinimum + i * Axis.Step);
				if (!double.IsNaN(y))
					dc.DrawLine(pen, new Point(0, y), new Point(ActualWidth, y));
			}
		}
	}
}
