using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Primitives;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock
{
	/// <summary>
	/// Marks an event on a chart. Bullets of the chart's or a graph's EventBullets, and those made
	/// from data-set events, lie over the plot area on the chart canvas and draw themselves in plot
	/// coordinates: x from DataItem.Date, y from DataItem.Value on the graph's value axis (the
	/// graph's value at the date when Value is NaN). A chart bullet without a graph uses the chart's
	/// first graph. GraphHighlight bullets are painted by the graph instead.
	/// </summary>
	public class EventBullet : Control
	{
		public static readonly DependencyProperty BulletTypeProperty = DependencyProperty.Register("BulletType", typeof(EventBulletType), typeof(EventBullet), new PropertyMetadata(EventBulletType.Round, ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty DataItemProperty = DependencyProperty.Register("DataItem", typeof(EventDataItem), typeof(EventBullet), new PropertyMetadata(null, DataItemProperty_Changed));
		public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(EventBullet), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(EventBullet), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty TextBrushProperty = DependencyProperty.Register("TextBrush", typeof(Brush), typeof(EventBullet), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(EventBullet), new PropertyMetadata(1.0, ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty StrokeDashArrayProperty = DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(EventBullet), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));

		public Chart Chart { get; internal set; }

		public Graph Graph { get; internal set; }

		/// <summary>
		/// Round by default. Inherit is drawn as Round.
		/// </summary>
		[Category("Appearance")]
		public EventBulletType BulletType
		{
			get { return (EventBulletType)GetValue(BulletTypeProperty); }
			set { SetValue(BulletTypeProperty, value); }
		}

		/// <summary>
		/// Its Description becomes the tooltip. Changes made to the item in place show after the
		/// chart's Refresh.
		/// </summary>
		public EventDataItem DataItem
		{
			get { return (EventDataItem)GetValue(DataItemProperty); }
			set { SetValue(DataItemProperty, value); }
		}

		private static void DataItemProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			EventBullet bullet = (EventBullet)d;
			bullet.ToolTip = e.NewValue != null ? ((EventDataItem)e.NewValue).Description : null;
			bullet.InvalidateVisual();
		}

		[Category("Appearance")]
		public Brush Stroke
		{
			get { return (Brush)GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}

		[Category("Appearance")]
		public Brush Fill
		{
			get { return (Brush)GetValue(FillProperty); }
			set { SetValue(FillProperty, value); }
		}

		/// <summary>
		/// Brush of the symbol text; null uses the stroke.
		/// </summary>
		[Category("Appearance")]
		public Brush TextBrush
		{
			get { return (Brush)GetValue(TextBrushProperty); }
			set { SetValue(TextBrushProperty, value); }
		}

		[Category("Appearance")]
		public double StrokeThickness
		{
			get { return (double)GetValue(StrokeThicknessProperty); }
			set { SetValue(StrokeThicknessProperty, value); }
		}

		[Category("Appearance")]
		public DoubleCollection StrokeDashArray
		{
			get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
			set { SetValue(StrokeDashArrayProperty, value); }
		}

		/// <summary>
		/// Stroke, else the graph's brush, else the foreground.
		/// </summary>
		public Brush CalculatedStroke
		{
			get { return Stroke ?? (Graph != null ? Graph.CalculatedBrush : null) ?? Foreground; }
		}

		/// <summary>
		/// Fill, else the calculated stroke.
		/// </summary>
		public Brush CalculatedFill
		{
			get { return Fill ?? CalculatedStroke; }
		}

		public double CalculatedStrokeThickness
		{
			get { return StrokeThickness; }
		}

		public DoubleCollection CalculatedStrokeDashArray
		{
			get { return StrokeDashArray; }
		}

		/// <summary>
		/// True when the event's span, from Date to ToDate (or Date alone), meets the range. An
		/// event without a date is a level and always in view.
		/// </summary>
		public bool IsInView(DateTime startDate, DateTime endDate)
		{
			if (DataItem == null || !DataItem.Date.HasValue)
				return true;
			return DataItem.Date.Value <= endDate && (DataItem.ToDate ?? DataItem.Date.Value) >= startDate;
		}

		/// <summary>
		/// The bullet covers the plot area.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			return Chart != null ? Chart.PlotAreaInnerSize : new Size();
		}

		protected override void OnRender(DrawingContext dc)
		{
			Graph graph = Chart != null ? Graph ?? Chart.Graphs.FirstOrDefault() : null;
			if (graph == null || DataItem == null || BulletType == EventBulletType.None || BulletType == EventBulletType.GraphHighlight)
				return;
			Size size = Chart.PlotAreaInnerSize;
			double x = DataItem.Date.HasValue ? Chart.GetValueCoordinates(graph, DataItem.Date.Value, 0).X : size.Width;
			double value = double.IsNaN(DataItem.Value) && DataItem.Date.HasValue ? graph.GetValueAtDate(DataItem.Date.Value) : DataItem.Value;
			double y = Chart.GetValueYCoordinate(graph, graph.AdjustValue(value));
			// Levels and bands need only one of the coordinates; a missing one draws nothing.
			bool isLevel = BulletType == EventBulletType.HorizontalLine || BulletType == EventBulletType.HorizontalLineRightSymbol || BulletType == EventBulletType.ArrowRight || BulletType == EventBulletType.ArrowSolidTopLeft || BulletType == EventBulletType.VerticalBand;
			bool isTime = BulletType == EventBulletType.VerticalLine || BulletType == EventBulletType.HorizontalBand;
			if ((!isLevel && double.IsNaN(x)) || (!isTime && double.IsNaN(y)))
				return;
			Pen pen = new Pen(CalculatedStroke, CalculatedStrokeThickness) { DashStyle = CalculatedStrokeDashArray != null ? new DashStyle(CalculatedStrokeDashArray, 0) : DashStyles.Solid };
			Pen solidPen = new Pen(CalculatedStroke, CalculatedStrokeThickness);
			FormattedText text = new FormattedText(DataItem.Symbol ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
				new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, TextBrush ?? CalculatedStroke, VisualTreeHelper.GetDpi(this).PixelsPerDip);

			switch (BulletType)
			{
				case EventBulletType.HorizontalLine:
					dc.DrawLine(pen, new Point(0, y), new Point(size.Width, y));
					break;
				case EventBulletType.HorizontalLineRightSymbol:
					dc.DrawLine(pen, new Point(0, y), new Point(size.Width, y));
					dc.DrawText(text, new Point(size.Width - text.Width - 2, y - text.Height));
					break;
				case EventBulletType.ArrowRight:
					// A tag with the symbol at the right end, its arrow pointing at the plot edge.
					dc.DrawLine(pen, new Point(0, y), new Point(size.Width, y));
					double tagLeft = size.Width - text.Width - 10;
					dc.DrawRectangle(CalculatedStroke, null, new Rect(tagLeft - 2, y - text.Height / 2, text.Width + 4, text.Height));
					dc.DrawGeometry(CalculatedStroke, null, Polygon(new Point(size.Width - 8, y - text.Height / 2), new Point(size.Width, y), new Point(size.Width - 8, y + text.Height / 2)));
					dc.DrawText(text, new Point(tagLeft, y - text.Height / 2));
					break;
				case EventBulletType.ArrowSolidTopLeft:
					dc.DrawLine(pen, new Point(0, y), new Point(size.Width, y));
					dc.DrawGeometry(CalculatedStroke, null, Polygon(new Point(0, y - 5), new Point(8, y), new Point(0, y + 5)));
					dc.DrawText(text, new Point(10, y - text.Height));
					break;
				case EventBulletType.VerticalLine:
					dc.DrawLine(pen, new Point(x, 0), new Point(x, size.Height));
					break;
				case EventBulletType.HorizontalBand:
					double x2 = DataItem.ToDate.HasValue ? Chart.GetValueCoordinates(graph, DataItem.ToDate.Value, 0).X : double.NaN;
					dc.PushOpacity(0.3);
					dc.DrawRectangle(CalculatedFill, null, new Rect(new Point(x, 0), new Point(double.IsNaN(x2) ? x : x2, size.Height)));
					dc.Pop();
					break;
				case EventBulletType.VerticalBand:
					double y2 = Chart.GetValueYCoordinate(graph, graph.AdjustValue(DataItem.ToValue));
					dc.PushOpacity(0.3);
					dc.DrawRectangle(CalculatedFill, null, new Rect(new Point(0, y), new Point(size.Width, double.IsNaN(y2) ? y : y2)));
					dc.Pop();
					break;
				case EventBulletType.Square:
					dc.DrawRectangle(CalculatedFill, solidPen, new Rect(x - 5, y - 5, 10, 10));
					break;
				case EventBulletType.ArrowUp:
					dc.DrawGeometry(CalculatedFill, solidPen, Polygon(new Point(x, y + 2), new Point(x + 6, y + 12), new Point(x - 6, y + 12)));
					break;
				case EventBulletType.ArrowDown:
					dc.DrawGeometry(CalculatedFill, solidPen, Polygon(new Point(x, y - 2), new Point(x + 6, y - 12), new Point(x - 6, y - 12)));
					break;
				case EventBulletType.TriangleLeft:
					dc.DrawGeometry(CalculatedFill, solidPen, Polygon(new Point(x - 6, y), new Point(x + 6, y - 6), new Point(x + 6, y + 6)));
					break;
				case EventBulletType.TriangleRight:
					dc.DrawGeometry(CalculatedFill, solidPen, Polygon(new Point(x + 6, y), new Point(x - 6, y - 6), new Point(x - 6, y + 6)));
					break;
				case EventBulletType.Sign:
					// A red circle with the symbol in white above the point.
					dc.DrawLine(solidPen, new Point(x, y), new Point(x, y - 12));
					dc.DrawEllipse(Brushes.Red, null, new Point(x, y - 20), 8, 8);
					text.SetForegroundBrush(Brushes.White);
					dc.DrawText(text, new Point(x - text.Width / 2, y - 20 - text.Height / 2));
					break;
				case EventBulletType.Flag:
					dc.DrawLine(solidPen, new Point(x, y), new Point(x, y - 24));
					dc.DrawRectangle(CalculatedFill, solidPen, new Rect(x, y - 24, text.Width + 6, text.Height + 2));
					dc.DrawText(text, new Point(x + 3, y - 23));
					break;
				case EventBulletType.Pin:
					dc.DrawLine(solidPen, new Point(x, y), new Point(x, y - 16));
					dc.DrawEllipse(CalculatedFill, solidPen, new Point(x, y - 20), 4, 4);
					dc.DrawText(text, new Point(x + 6, y - 20 - text.Height / 2));
					break;
				default:
					dc.DrawEllipse(CalculatedFill, solidPen, new Point(x, y), 5, 5);
					break;
			}
		}

		private static Geometry Polygon(params Point[] points)
		{
			return new PathGeometry(new[] { new PathFigure(points[0], points.Skip(1).Select(f => (PathSegment)new LineSegment(f, true)), true) });
		}
	}
}
