using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock.Primitives
{
	/// <summary>
	/// A strip under the panes with the value line of the whole main data set, one equal slot per
	/// item, and a window over the items between the stock chart's start and end date. Dragging
	/// the window, or clicking beside it, moves the dates and keeps the number of items shown.
	/// </summary>
	public class Scroller : Control
	{
		public static readonly DependencyProperty ChartBackgroundProperty = DependencyProperty.Register("ChartBackground", typeof(Brush), typeof(Scroller), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));

		/// <summary>
		/// Distance from the window's left edge to the mouse while dragging.
		/// </summary>
		private double _dragOffset;

		internal StockChart StockChart { get; set; }

		[Category("Appearance")]
		public Brush ChartBackground
		{
			get { return (Brush)GetValue(ChartBackgroundProperty); }
			set { SetValue(ChartBackgroundProperty, value); }
		}

		/// <summary>
		/// 40 pixels high unless Height says otherwise.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			return new Size(0, 40);
		}

		private Collection<DataItem> Items
		{
			get { return StockChart != null && StockChart.MainDataSet != null ? StockChart.MainDataSet.Items : new Collection<DataItem>(); }
		}

		/// <summary>
		/// First and last item index of the window; all items while the dates are unset.
		/// </summary>
		private void GetWindow(out int first, out int last)
		{
			first = Math.Max(0, Items.FindIndex(f => f.Date >= StockChart.StartDate));
			last = Items.FindLastIndex(f => f.Date <= StockChart.EndDate);
			if (last < first)
				last = Items.Count - 1;
		}

		protected override void OnRender(DrawingContext dc)
		{
			dc.DrawRectangle(ChartBackground ?? Brushes.Transparent, new Pen(Foreground, 1), new Rect(RenderSize));
			Collection<DataItem> items = Items;
			double[] values = items.Select(f => f.Value).Where(f => !double.IsNaN(f)).ToArray();
			if (values.Length == 0)
				return;
			double step = RenderSize.Width / items.Count, min = values.Min(), max = values.Max();
			PathFigure figure = new PathFigure();
			bool started = false;
			for (int i = 0; i < items.Count; i++)
			{
				if (double.IsNaN(items[i].Value))
					continue;
				Point point = new Point((i + 0.5) * step, max > min ? (max - items[i].Value) / (max - min) * RenderSize.Height : RenderSize.Height / 2);
				if (started)
					figure.Segments.Add(new LineSegment(point, true));
				else
					figure.StartPoint = point;
				started = true;
			}
			dc.DrawGeometry(null, new Pen(Foreground, 1), new PathGeometry(new[] { figure }));

			int first, last;
			GetWindow(out first, out last);
			dc.PushOpacity(0.25);
			dc.DrawRectangle(Foreground, null, new Rect(first * step, 0, (last - first + 1) * step, RenderSize.Height));
			dc.Pop();
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			if (Items.Count == 0)
				return;
			int first, last;
			GetWindow(out first, out last);
			double step = RenderSize.Width / Items.Count, x = e.GetPosition(this).X;
			_dragOffset = x >= first * step && x <= (last + 1) * step ? x - first * step : (last - first + 1) * step / 2;
			CaptureMouse();
			MoveWindow(x);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (IsMouseCaptured)
				MoveWindow(e.GetPosition(this).X);
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			ReleaseMouseCapture();
		}

		/// <summary>
		/// Puts the window's left edge at x minus the drag offset, snapped to an item and kept
		/// inside the data set.
		/// </summary>
		private void MoveWindow(double x)
		{
			Collection<DataItem> items = Items;
			int first, last;
			GetWindow(out first, out last);
			int count = last - first + 1;
			int newFirst = Math.Max(0, Math.Min(items.Count - count, (int)Math.Round((x - _dragOffset) / (RenderSize.Width / items.Count))));
			StockChart.IsDateChangeInProgress = true;
			StockChart.StartDate = items[newFirst].Date;
			StockChart.EndDate = items[newFirst + count - 1].Date;
			StockChart.IsDateChangeInProgress = false;
		}
	}
}
