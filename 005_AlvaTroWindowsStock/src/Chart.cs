using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Primitives;

namespace AlvaTro.Windows.Stock
{
	/// <summary>
	/// One pane of a StockChart: the legend on top, the plot area with grids, graphs and the chart
	/// canvas (hover cursors, event bullets), the value axes left and right of it and the date axis
	/// below. Outside axis labels get room beside the plot area; the StockChart makes its panes
	/// reserve the same room, so their plot areas line up. All coordinates handed to graphs are
	/// plot-area pixels.
	/// </summary>
	public class Chart : Control
	{
		public static readonly DependencyProperty PlotAreaBackgroundProperty = DependencyProperty.Register("PlotAreaBackground", typeof(Brush), typeof(Chart), new PropertyMetadata(null, PlotAreaBrush_Changed));
		public static readonly DependencyProperty PlotAreaBorderBrushProperty = DependencyProperty.Register("PlotAreaBorderBrush", typeof(Brush), typeof(Chart), new PropertyMetadata(null, PlotAreaBrush_Changed));
		public static readonly DependencyProperty IsDataGroupingEnabledProperty = DependencyProperty.Register("IsDataGroupingEnabled", typeof(bool), typeof(Chart), new PropertyMetadata(true));

		private List<UIElement> _children = new List<UIElement>();
		private ObservableCollection<Graph> _graphs = new ObservableCollection<Graph>();
		private ObservableCollection<EventBullet> _eventBullets = new ObservableCollection<EventBullet>();
		private PlotArea _plotArea = new PlotArea() { StrokeThickness = 1 };
		private Canvas _chartCanvas = new Canvas() { ClipToBounds = true };
		private Legend _legend = new Legend();
		private DateTimeAxis _dateTimeAxis = new DateTimeAxis();
		private ValueAxis _leftValueAxis = new ValueAxis();
		private ValueAxis _rightValueAxis = new ValueAxis();
		private DateTimeAxisGrid _dateTimeAxisGrid = new DateTimeAxisGrid();
		private ValueGrid _leftValueAxisGrid = new ValueGrid();
		private ValueGrid _rightValueAxisGrid = new ValueGrid();
		private StockChart _stockChart;
		private Rect _plotRect;
		private bool _recalculatingValueAxes;

		/// <summary>
		/// Non-zero while the chart arranges its parts.
		/// </summary>
		internal int _isArranging;

		/// <summary>
		/// Room that the outside labels of the left and right value axis take, and the room the
		/// StockChart asks every pane to keep so that the plot areas line up.
		/// </summary>
		internal double _neededLeft, _neededRight, _sharedLeft, _sharedRight;
		private double _neededBottom;

		public Chart()
		{
			_plotArea.Chart = this;
			_graphs.CollectionChanged += (sender, e) => UpdateChildren();
			_eventBullets.CollectionChanged += (sender, e) =>
			{
				RemoveEventBulletsFromCanvas(e.OldItems);
				InvalidateMeasure();
			};
			UpdateChildren();
		}

		public StockChart StockChart
		{
			get { return _stockChart; }
			internal set
			{
				_stockChart = value;
				// Graphs attached before the stock chart was known resolve their data set now.
				foreach (Graph graph in _graphs)
					graph.Chart = this;
				Refresh();
			}
		}

		public ObservableCollection<Graph> Graphs
		{
			get { return _graphs; }
		}

		/// <summary>
		/// Bullets of the chart itself. One without a date is a level on the first graph's axis.
		/// </summary>
		public ObservableCollection<EventBullet> EventBullets
		{
			get { return _eventBullets; }
		}

		public Legend Legend
		{
			get { return _legend; }
			set { _legend = value; UpdateChildren(); }
		}

		public DateTimeAxis DateTimeAxis
		{
			get { return _dateTimeAxis; }
			set { _dateTimeAxis = value; UpdateChildren(); }
		}

		public ValueAxis LeftValueAxis
		{
			get { return _leftValueAxis; }
			set { _leftValueAxis = value; UpdateChildren(); }
		}

		public ValueAxis RightValueAxis
		{
			get { return _rightValueAxis; }
			set { _rightValueAxis = value; UpdateChildren(); }
		}

		public DateTimeAxisGrid DateTimeAxisGrid
		{
			get { return _dateTimeAxisGrid; }
			set { _dateTimeAxisGrid = value; UpdateChildren(); }
		}

		public ValueGrid LeftValueAxisGrid
		{
			get { return _leftValueAxisGrid; }
			set { _leftValueAxisGrid = value; UpdateChildren(); }
		}

		public ValueGrid RightValueAxisGrid
		{
			get { return _rightValueAxisGrid; }
			set { _rightValueAxisGrid = value; UpdateChildren(); }
		}

		[Category("Appearance")]
		public Brush PlotAreaBackground
		{
			get { return (Brush)GetValue(PlotAreaBackgroundProperty); }
			set { SetValue(PlotAreaBackgroundProperty, value); }
		}

		[Category("Appearance")]
		public Brush PlotAreaBorderBrush
		{
			get { return (Brush)GetValue(PlotAreaBorderBrushProperty); }
			set { SetValue(PlotAreaBorderBrushProperty, value); }
		}

		private static void PlotAreaBrush_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Chart chart = (Chart)d;
			chart._plotArea.Background = chart.PlotAreaBackground;
			chart._plotArea.Stroke = chart.PlotAreaBorderBrush;
			chart._plotArea.InvalidateMeasure();
		}

		/// <summary>
		/// Items are drawn as the data set holds them; merging them into coarser buckets is not
		/// done, so the flag is only kept.
		/// </summary>
		[Category("Behavior")]
		public bool IsDataGroupingEnabled
		{
			get { return (bool)GetValue(IsDataGroupingEnabledProperty); }
			set { SetValue(IsDataGroupingEnabledProperty, value); }
		}

		/// <summary>
		/// Percent mode: graphs show each value as percent change from a base value.
		/// </summary>
		public bool RecalculateValues { get; set; }

		/// <summary>
		/// In percent mode the base is the first item of the whole set instead of the first
		/// visible one.
		/// </summary>
		public bool RecalculateFromStart { get; set; }

		/// <summary>
		/// In percent mode the base is the item at exactly this date.
		/// </summary>
		public DateTime? RecalculateFromDateTime { get; set; }

		/// <summary>
		/// The stock chart's start date, DateTime.MinValue without one.
		/// </summary>
		public DateTime StartDate
		{
			get { return _stockChart != null ? _stockChart.StartDate : DateTime.MinValue; }
		}

		public DateTime EndDate
		{
			get { return _stockChart != null ? _stockChart.EndDate : DateTime.MaxValue; }
		}

		/// <summary>
		/// The main data set's precision: items are shown as read, so their dates already sit on
		/// this interval.
		/// </summary>
		public DataGroupingInterval GroupingInterval
		{
			get { return _stockChart != null && _stockChart.MainDataSet != null ? _stockChart.MainDataSet.DataPrecision : DataGroupingInterval.Raw; }
		}

		public Size PlotAreaInnerSize { get; private set; }

		/// <summary>
		/// Width of one item's slot: the plot width over the visible main data set items.
		/// </summary>
		public double StepWidth
		{
			get { return PlotAreaInnerSize.Width / (_stockChart != null ? Math.Max(1, _dateTimeAxis.VisibleItemsCount) : 1); }
		}

		public double ColumnWidth
		{
			get { return StepWidth * 0.7; }
		}

		/// <summary>
		/// Overlay in plot-area coordinates that holds the hover cursors and the event bullets.
		/// </summary>
		public Canvas ChartCanvas
		{
			get { return _chartCanvas; }
		}

		/// <summary>
		/// Redraws everything: dates, axes, grids, graphs, legend and bullets.
		/// </summary>
		public void Refresh()
		{
			_dateTimeAxis.StartDate = StartDate;
			_dateTimeAxis.EndDate = EndDate;
			_dateTimeAxis.InvalidateEverything();
			foreach (Graph graph in _graphs)
				graph.InvalidateEverything();
			foreach (UIElement child in _children)
			{
				child.InvalidateMeasure();
				child.InvalidateVisual();
			}
			InvalidateMeasure();
		}

		/// <summary>
		/// Gives each value axis the graphs that use it and works out its range. Called while the
		/// graphs slice their items, so it only invalidates axes, grids and graphs when a range has
		/// changed; nested calls from there are skipped.
		/// </summary>
		internal void RecalculateValueAxes()
		{
			if (_recalculatingValueAxes)
				return;
			_recalculatingValueAxes = true;
			try
			{
				RecalculateValueAxis(_leftValueAxis, _leftValueAxisGrid, GraphValueAxis.Left);
				RecalculateValueAxis(_rightValueAxis, _rightValueAxisGrid, GraphValueAxis.Right);
			}
			finally
			{
				_recalculatingValueAxes = false;
			}
		}

		private void RecalculateValueAxis(ValueAxis axis, ValueGrid grid, GraphValueAxis side)
		{
			double minimum = axis.CalculatedMinimum, maximum = axis.CalculatedMaximum, step = axis.Step;
			axis.Graphs = _graphs.Where(f => f.ValueAxis == side).ToList();
			grid.Visibility = axis.Visibility;
			axis.SetMinMax(StartDate, EndDate, grid.CountHint);
			if (!minimum.Equals(axis.CalculatedMinimum) || !maximum.Equals(axis.CalculatedMaximum) || !step.Equals(axis.Step))
			{
				axis.InvalidateMeasure();
				grid.InvalidateVisual();
				foreach (Graph graph in axis.Graphs)
					graph.InvalidateVisual();
			}
		}

		internal void UpdateLegend()
		{
			_legend.Update(this);
		}

		internal void RemoveEventBulletsFromCanvas(IList items)
		{
			if (items == null)
				return;
			foreach (EventBullet bullet in items)
				_chartCanvas.Children.Remove(bullet);
		}

		private ValueAxis GetValueAxis(Graph graph)
		{
			return graph.ValueAxis == GraphValueAxis.Left ? _leftValueAxis : _rightValueAxis;
		}

		/// <summary>
		/// The graph's baseline: its axis start, at the left plot edge.
		/// </summary>
		internal Point GetGraphStartPoint(Graph graph)
		{
			return new Point(0, GetValueAxis(graph).StartPointCoordinate);
		}

		internal Point GetGraphEndPoint(Graph graph)
		{
			return new Point(PlotAreaInnerSize.Width, GetValueAxis(graph).StartPointCoordinate);
		}

		/// <summary>
		/// X of the item at index in the main data set, or of the item dated exactly at date when
		/// index is null; y of the value stacked as the graph's axis stacks.
		/// </summary>
		internal Point GetValueCoordinates(Graph graph, DateTime date, int? index, double value)
		{
			return new Point(_dateTimeAxis.GetCoordinateByValue(date, index), GetStackedValueYCoordinate(graph, date, value));
		}

		/// <summary>
		/// Like the other overload, but a date between items takes the slot of the next item.
		/// </summary>
		internal Point GetValueCoordinates(Graph graph, DateTime date, double value)
		{
			return new Point(_dateTimeAxis.GetCoordinateByValue(date, false), GetStackedValueYCoordinate(graph, date, value));
		}

		private double GetStackedValueYCoordinate(Graph graph, DateTime date, double value)
		{
			ValueAxis axis = GetValueAxis(graph);
			if (axis.AxisType == ValueAxisType.Stacked)
				value = axis.AdjustValue(graph, date, value);
			else if (axis.AxisType == ValueAxisType.Stacked100Percent)
				value = axis.GetStacked100PercentValue(graph, date, value);
			return axis.GetCoordinateByValue(value);
		}

		internal double GetValueYCoordinate(Graph graph, double value)
		{
			return GetValueAxis(graph).GetCoordinateByValue(value);
		}

		internal bool IsGraphStacked(Graph graph)
		{
			return GetValueAxis(graph).AxisType != ValueAxisType.Linear;
		}

		/// <summary>
		/// The visible graph stacked right below this one on its axis, or null.
		/// </summary>
		private Graph GetPreviousGraph(Graph graph)
		{
			List<Graph> graphs = GetValueAxis(graph).Graphs;
			return graphs.Take(graphs.IndexOf(graph)).LastOrDefault(f => f.Visibility == Visibility.Visible);
		}

		/// <summary>
		/// Top of the stack below this graph at the date, or the baseline when nothing is below.
		/// A missing value counts as zero.
		/// </summary>
		internal double GetPreviousGraphValueYCoordinate(Graph graph, DateTime date)
		{
			Graph previous = GetPreviousGraph(graph);
			if (previous == null)
				return GetValueAxis(graph).StartPointCoordinate;
			double value = previous.GetValueAtDate(date);
			return GetStackedValueYCoordinate(previous, date, double.IsNaN(value) ? 0 : value);
		}

		internal PathGeometry GetPreviousGraphFillVisual(Graph graph)
		{
			Graph previous = IsGraphStacked(graph) ? GetPreviousGraph(graph) : null;
			return previous != null ? previous.GetGraphFillVisual() : null;
		}

		/// <summary>
		/// Wires the parts to the chart and makes them its children, bottom to top.
		/// </summary>
		private void UpdateChildren()
		{
			foreach (Graph graph in _children.OfType<Graph>().Except(_graphs))
			{
				graph.CurrentDataItem = null;
				graph.Chart = null;
			}
			foreach (UIElement child in _children)
			{
				RemoveVisualChild(child);
				RemoveLogicalChild(child);
			}
			_dateTimeAxis.Chart = this;
			_dateTimeAxis.Orientation = Orientation.Horizontal;
			_dateTimeAxis.Location = AxisLocation.Bottom;
			_leftValueAxis.Chart = this;
			_leftValueAxis.Location = AxisLocation.Left;
			_rightValueAxis.Chart = this;
			_rightValueAxis.Location = AxisLocation.Right;
			_dateTimeAxisGrid.Axis = _dateTimeAxis;
			_leftValueAxisGrid.Axis = _leftValueAxis;
			_rightValueAxisGrid.Axis = _rightValueAxis;
			foreach (Graph graph in _graphs.Where(f => f.Chart != this))
				graph.Chart = this;

			_children = new List<UIElement>() { _plotArea, _dateTimeAxisGrid, _leftValueAxisGrid, _rightValueAxisGrid };
			_children.AddRange(_graphs);
			_children.AddRange(new UIElement[] { _chartCanvas, _leftValueAxis, _rightValueAxis, _dateTimeAxis, _legend });
			foreach (UIElement child in _children)
			{
				AddVisualChild(child);
				AddLogicalChild(child);
			}
			Refresh();
		}

		protected override int VisualChildrenCount
		{
			get { return _children.Count; }
		}

		protected override Visual GetVisualChild(int index)
		{
			return _children[index];
		}

		protected override IEnumerator LogicalChildren
		{
			get { return _children.GetEnumerator(); }
		}

		/// <summary>
		/// Lays out legend, plot area and axes. The axes are measured against the plot size; when
		/// their outside labels then need other room, the plot size is worked out once more.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			Size size = new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
			// Slicing the graphs' items for the axis ranges also fills the legend.
			RecalculateValueAxes();
			_legend.Measure(new Size(size.Width, double.PositiveInfinity));
			double top = _legend.DesiredSize.Height;
			for (int pass = 0; pass < 2; pass++)
			{
				double left = Math.Max(_neededLeft, _sharedLeft), right = Math.Max(_neededRight, _sharedRight);
				_plotRect = new Rect(left, top, Math.Max(0, size.Width - left - right), Math.Max(0, size.Height - top - _neededBottom));
				PlotAreaInnerSize = _plotRect.Size;
				foreach (Axis axis in new Axis[] { _leftValueAxis, _rightValueAxis, _dateTimeAxis })
				{
					axis.InvalidateMeasure();
					axis.Measure(PlotAreaInnerSize);
				}
				double neededLeft = GetValuesRoom(_leftValueAxis, -_leftValueAxis.ValuesBounds.Left);
				double neededRight = GetValuesRoom(_rightValueAxis, _rightValueAxis.ValuesBounds.Right);
				double neededBottom = GetValuesRoom(_dateTimeAxis, _dateTimeAxis.ValuesBounds.Bottom);
				bool changed = Math.Abs(neededLeft - _neededLeft) >= 1 || Math.Abs(neededRight - _neededRight) >= 1 || Math.Abs(neededBottom - _neededBottom) >= 1;
				_neededLeft = neededLeft;
				_neededRight = neededRight;
				_neededBottom = neededBottom;
				if (!changed)
					break;
			}
			PlaceEventBullets();
			foreach (UIElement child in _children.Where(f => !(f is Axis) && f != _legend))
				child.Measure(PlotAreaInnerSize);
			return size;
		}

		/// <summary>
		/// Outside labels need their extent beyond the plot edge, at least the tick length; inside
		/// labels and hidden axes need none.
		/// </summary>
		private static double GetValuesRoom(Axis axis, double labelsExtent)
		{
			if (axis.Visibility != Visibility.Visible || axis.ValuesInside)
				return 0;
			return Math.Ceiling(Math.Max(axis.TickLength, labelsExtent));
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			_isArranging++;
			try
			{
				_legend.Arrange(new Rect(0, 0, finalSize.Width, _legend.DesiredSize.Height));
				foreach (UIElement child in _children.Where(f => !(f is Axis) && f != _legend))
					child.Arrange(_plotRect);
				_leftValueAxis.Arrange(new Rect(_plotRect.Left, _plotRect.Top, 0, _plotRect.Height));
				_rightValueAxis.Arrange(new Rect(_plotRect.Right, _plotRect.Top, 0, _plotRect.Height));
				_dateTimeAxis.Arrange(new Rect(_plotRect.Left, _plotRect.Bottom, _plotRect.Width, 0));
			}
			finally
			{
				_isArranging--;
			}
			return finalSize;
		}

		/// <summary>
		/// Puts the bullets that are in view on the canvas and takes the others off: the chart's
		/// own, and each graph's (with its data-set bullets while it shows them).
		/// </summary>
		private void PlaceEventBullets()
		{
			List<EventBullet> bullets = new List<EventBullet>();
			foreach (EventBullet bullet in _eventBullets)
			{
				bullet.Chart = this;
				bullets.Add(bullet);
			}
			foreach (Graph graph in _graphs)
			{
				foreach (EventBullet bullet in graph.ShowDataSetEvents ? graph.EventBullets.Concat(graph.DataSetEventBullets) : graph.EventBullets)
				{
					bullet.Chart = this;
					bullet.Graph = graph;
					if (graph.Visibility == Visibility.Visible)
						bullets.Add(bullet);
				}
			}
			foreach (EventBullet bullet in _chartCanvas.Children.OfType<EventBullet>().ToList())
			{
				if (!bullets.Contains(bullet) || !bullet.IsInView(StartDate, EndDate))
					_chartCanvas.Children.Remove(bullet);
			}
			foreach (EventBullet bullet in bullets.Where(f => f.IsInView(StartDate, EndDate)))
			{
				if (!_chartCanvas.Children.Contains(bullet))
					_chartCanvas.Children.Add(bullet);
				bullet.InvalidateMeasure();
				bullet.InvalidateVisual();
			}
		}

		/// <summary>
		/// A transparent background, so the whole chart takes the mouse.
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			drawingContext.DrawRectangle(Background ?? Brushes.Transparent, null, new Rect(RenderSize));
		}

		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			base.OnRenderSizeChanged(sizeInfo);
			// The date axis lays out its grid lines only once it has a width.
			Refresh();
		}

		/// <summary>
		/// Hovering the plot area shows the item under the mouse in every pane.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Point point = e.GetPosition(this);
			DateTime? date = null;
			if (_plotRect.Contains(point) && _stockChart != null && _stockChart.MainDataSet != null && _stockChart.MainDataSet.Items.Count > 0)
				date = _dateTimeAxis.GetGroupedValueByCoordinate(point.X - _plotRect.Left);
			SetCurrentDateTime(date);
		}

		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			SetCurrentDateTime(null);
		}

		private void SetCurrentDateTime(DateTime? date)
		{
			foreach (Chart chart in _stockChart != null ? (IEnumerable<Chart>)_stockChart.Charts : new[] { this })
			{
				foreach (Graph graph in chart._graphs.Where(f => f.DataSet != null))
					graph.CurrentDateTime = date;
				chart.UpdateLegend();
			}
		}
	}
}
