using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock.Primitives
{
	/// <summary>
	/// Base of the date and value axes. The axis line, ticks and labels are rebuilt on every measure
	/// on ContentCanvas, whose origin is the axis start at the plot-area edge; labels may lie outside
	/// the element's bounds. The chart sets Orientation and Location of the axes it holds.
	/// </summary>
	public abstract class Axis : FrameworkElement
	{
		public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(Axis), new PropertyMetadata(Brushes.Gray, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty TickLengthProperty = DependencyProperty.Register("TickLength", typeof(double), typeof(Axis), new PropertyMetadata(5.0, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesInsideProperty = DependencyProperty.Register("ValuesInside", typeof(bool), typeof(Axis), new PropertyMetadata(false, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesEnabledProperty = DependencyProperty.Register("ValuesEnabled", typeof(bool), typeof(Axis), new PropertyMetadata(true, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesFontSizeProperty = DependencyProperty.Register("ValuesFontSize", typeof(double), typeof(Axis), new PropertyMetadata(double.NaN, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesForegroundProperty = DependencyProperty.Register("ValuesForeground", typeof(Brush), typeof(Axis), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesBackgroundProperty = DependencyProperty.Register("ValuesBackground", typeof(Brush), typeof(Axis), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesRotationAngleProperty = DependencyProperty.Register("ValuesRotationAngle", typeof(double), typeof(Axis), new PropertyMetadata(0.0, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty ValuesFrequencyProperty = DependencyProperty.Register("ValuesFrequency", typeof(int), typeof(Axis), new PropertyMetadata(1, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty SkipFirstValueProperty = DependencyProperty.Register("SkipFirstValue", typeof(bool), typeof(Axis), new PropertyMetadata(false, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty SkipLastValueProperty = DependencyProperty.Register("SkipLastValue", typeof(bool), typeof(Axis), new PropertyMetadata(false, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Axis), new PropertyMetadata(Orientation.Vertical, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));
		public static readonly DependencyProperty LocationProperty = DependencyProperty.Register("Location", typeof(AxisLocation), typeof(Axis), new PropertyMetadata(AxisLocation.Left, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange));

		private Canvas _contentCanvas = new Canvas();

		protected Axis()
		{
			AddVisualChild(_contentCanvas);
		}

		public Chart Chart { get; internal set; }

		/// <summary>
		/// Extent of the chart's plot area along the axis, 0 without a chart.
		/// </summary>
		public double Length
		{
			get
			{
				if (Chart == null)
					return 0;
				return Orientation == Orientation.Horizontal ? Chart.PlotAreaInnerSize.Width : Chart.PlotAreaInnerSize.Height;
			}
		}

		public int GridCount { get; protected set; }

		public double Step { get; protected set; }

		[Category("Appearance")]
		public Brush Stroke
		{
			get { return (Brush)GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}

		[Category("Appearance")]
		public double TickLength
		{
			get { return (double)GetValue(TickLengthProperty); }
			set { SetValue(TickLengthProperty, value); }
		}

		/// <summary>
		/// Puts the labels on the plot-area side of the axis. Outside labels get room beside the
		/// plot area.
		/// </summary>
		[Category("Appearance")]
		public bool ValuesInside
		{
			get { return (bool)GetValue(ValuesInsideProperty); }
			set { SetValue(ValuesInsideProperty, value); }
		}

		[Category("Appearance")]
		public bool ValuesEnabled
		{
			get { return (bool)GetValue(ValuesEnabledProperty); }
			set { SetValue(ValuesEnabledProperty, value); }
		}

		/// <summary>
		/// NaN uses the chart's font size.
		/// </summary>
		[Category("Appearance")]
		public double ValuesFontSize
		{
			get { return (double)GetValue(ValuesFontSizeProperty); }
			set { SetValue(ValuesFontSizeProperty, value); }
		}

		[Category("Appearance")]
		public Brush ValuesForeground
		{
			get { return (Brush)GetValue(ValuesForegroundProperty); }
			set { SetValue(ValuesForegroundProperty, value); }
		}

		[Category("Appearance")]
		public Brush ValuesBackground
		{
			get { return (Brush)GetValue(ValuesBackgroundProperty); }
			set { SetValue(ValuesBackgroundProperty, value); }
		}

		[Category("Appearance")]
		public double ValuesRotationAngle
		{
			get { return (double)GetValue(ValuesRotationAngleProperty); }
			set { SetValue(ValuesRotationAngleProperty, value); }
		}

		/// <summary>
		/// Every n-th grid value gets a label; must be at least 1.
		/// </summary>
		[Category("Appearance")]
		public int ValuesFrequency
		{
			get { return (int)GetValue(ValuesFrequencyProperty); }
			set { SetValue(ValuesFrequencyProperty, value); }
		}

		[Category("Appearance")]
		public bool SkipFirstValue
		{
			get { return (bool)GetValue(SkipFirstValueProperty); }
			set { SetValue(SkipFirstValueProperty, value); }
		}

		[Category("Appearance")]
		public bool SkipLastValue
		{
			get { return (bool)GetValue(SkipLastValueProperty); }
			set { SetValue(SkipLastValueProperty, value); }
		}

		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		public AxisLocation Location
		{
			get { return (AxisLocation)GetValue(LocationProperty); }
			set { SetValue(LocationProperty, value); }
		}

		protected Canvas ContentCanvas
		{
			get { return _contentCanvas; }
		}

		/// <summary>
		/// Box around the visible labels relative to the axis origin, Rect.Empty without labels.
		/// The chart reserves room for outside labels from it.
		/// </summary>
		internal Rect ValuesBounds
		{
			get
			{
				Rect bounds = Rect.Empty;
				foreach (UIElement child in _contentCanvas.Children)
				{
					if (child is TextBlock && child.Visibility == Visibility.Visible)
						bounds.Union(new Rect(new Point(Canvas.GetLeft(child), Canvas.GetTop(child)), child.DesiredSize));
				}
				return bounds;
			}
		}

		/// <summary>
		/// Draws the axis line along Length.
		/// </summary>
		protected virtual void DrawTicks()
		{
			Line line = new Line() { Stroke = Stroke, StrokeThickness = 1 };
			if (Orientation == Orientation.Horizontal)
				line.X2 = Length;
			else
				line.Y2 = Length;
			_contentCanvas.Children.Add(line);
		}

		/// <summary>
		/// Clears the canvas and draws line and ticks; the subclasses add their labels after this.
		/// The axis asks for no room itself.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			_contentCanvas.Children.Clear();
			DrawTicks();
			return new Size();
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			_contentCanvas.Measure(finalSize);
			_contentCanvas.Arrange(new Rect(finalSize));
			return finalSize;
		}

		protected override int VisualChildrenCount
		{
			get { return 1; }
		}

		protected override Visual GetVisualChild(int index)
		{
			return _contentCanvas;
		}
	}
}
