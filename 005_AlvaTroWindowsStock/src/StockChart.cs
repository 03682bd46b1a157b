using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Primitives;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock
{
	/// <summary>
	/// Holds the data sets and shows the chart panes one under the other, the first one three
	/// times as high as each of the others, with the optional data-set and period selectors above
	/// and the scroller below. All panes show the items from StartDate to EndDate of the main data
	/// set's dates. The dates stay unset (MinValue, MaxValue) until they are given, and are used as
	/// given.
	/// </summary>
	public class StockChart : Control
	{
		public static readonly DependencyProperty MainDataSetProperty = DependencyProperty.Register("MainDataSet", typeof(DataSet), typeof(StockChart), new PropertyMetadata(null, (d, e) => ((StockChart)d).RefreshCharts()));
		public static readonly DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate", typeof(DateTime), typeof(StockChart), new PropertyMetadata(DateTime.MinValue, DateProperty_Changed));
		public static readonly DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime), typeof(StockChart), new PropertyMetadata(DateTime.MaxValue, DateProperty_Changed));
		public static readonly DependencyProperty ScrollerVisibilityProperty = DependencyProperty.Register("ScrollerVisibility", typeof(Visibility), typeof(StockChart), new PropertyMetadata(Visibility.Visible, ScrollerVisibilityProperty_Changed));

		private static readonly Brush[] DataSetBrushes = { Brushes.SteelBlue, Brushes.OrangeRed, Brushes.ForestGreen, Brushes.Goldenrod, Brushes.MediumPurple, Brushes.Sienna };

		/// <summary>
		/// Wrappers of all data sets for the DataSetSelector's main set list. The comparison list
		/// stays empty: no comparison graphs are made.
		/// </summary>
		internal ObservableCollection<DataSetWrapper> _mainSelectorDataSets = new ObservableCollection<DataSetWrapper>();
		internal ObservableCollection<DataSetWrapper> _comparisonSelectorDataSets = new ObservableCollection<DataSetWrapper>();

		private ObservableCollection<DataSet> _dataSets = new ObservableCollection<DataSet>();
		private ObservableCollection<Chart> _charts = new ObservableCollection<Chart>();
		private List<UIElement> _children = new List<UIElement>();
		private Scroller _scroller;
		private PeriodSelector _periodSelector;
		private DataSetSelector _dataSetSelector;
		private bool _isDateChangeInProgress;

		public StockChart()
		{
			IsEquallySpaced = true;
			DateTimeAxisDateFormats = new DateTimeAxisDateFormats();
			_dataSets.CollectionChanged += DataSets_CollectionChanged;
			_charts.CollectionChanged += (sender, e) => UpdateChildren();
		}

		public ObservableCollection<DataSet> DataSets
		{
			get { return _dataSets; }
		}

		public ObservableCollection<Chart> Charts
		{
			get { return _charts; }
		}

		/// <summary>
		/// The set whose items lay out the date axis of every pane; graphs without a data set of
		/// their own show it. It becomes the first data set while it is unset or not in DataSets.
		/// </summary>
		public DataSet MainDataSet
		{
			get { return (DataSet)GetValue(MainDataSetProperty); }
			set { SetValue(MainDataSetProperty, value); }
		}

		[Category("Data")]
		public DateTime StartDate
		{
			get { return (DateTime)GetValue(StartDateProperty); }
			set { SetValue(StartDateProperty, value); }
		}

		[Category("Data")]
		public DateTime EndDate
		{
			get { return (DateTime)GetValue(EndDateProperty); }
			set { SetValue(EndDateProperty, value); }
		}

		private static void DateProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			StockChart stockChart = (StockChart)d;
			if (!stockChart._isDateChangeInProgress)
				stockChart.RefreshCharts();
		}

		/// <summary>
		/// While true, date changes wait; setting it back to false shows them at once.
		/// </summary>
		public bool IsDateChangeInProgress
		{
			get { return _isDateChangeInProgress; }
			set
			{
				_isDateChangeInProgress = value;
				if (!value)
					RefreshCharts();
			}
		}

		/// <summary>
		/// Number of main data set items from StartDate to EndDate; 0 while the dates are unset.
		/// </summary>
		public int VisibleItemCount
		{
			get
			{
				if (MainDataSet == null || StartDate == DateTime.MinValue || EndDate == DateTime.MaxValue)
					return 0;
				return MainDataSet.Items.Count(f => f.Date >= StartDate && f.Date <= EndDate);
			}
		}

		/// <summary>
		/// True gives every main data set item an equal slot on the date axis; false places items
		/// in proportion to time.
		/// </summary>
		[Category("Behavior")]
		public bool IsEquallySpaced { get; set; }

		public DateTimeAxisDateFormats DateTimeAxisDateFormats { get; private set; }

		public Scroller Scroller
		{
			get { return _scroller; }
			set { _scroller = value; UpdateChildren(); }
		}

		public Visibility ScrollerVisibility
		{
			get { return (Visibility)GetValue(ScrollerVisibilityProperty); }
			set { SetValue(ScrollerVisibilityProperty, value); }
		}

		private static void ScrollerVisibilityProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			StockChart stockChart = (StockChart)d;
			if (stockChart._scroller != null)
				stockChart._scroller.Visibility = stockChart.ScrollerVisibility;
		}

		/// <summary>
		/// Shown above the panes when set.
		/// </summary>
		public PeriodSelector PeriodSelector
		{
			get { return _periodSelector; }
			set { _periodSelector = value; UpdateChildren(); }
		}

		/// <summary>
		/// Shown above the panes when set.
		/// </summary>
		public DataSetSelector DataSetSelector
		{
			get { return _dataSetSelector; }
			set { _dataSetSelector = value; UpdateChildren(); }
		}

		public DataSet GetDataSetByID(string id)
		{
			return _dataSets.FirstOrDefault(f => f.ID == id);
		}

		/// <summary>
		/// A colour by the set's place in DataSets.
		/// </summary>
		public Brush GetDataSetBrush(DataSet dataSet)
		{
			return DataSetBrushes[Math.Max(0, _dataSets.IndexOf(dataSet)) % DataSetBrushes.Length];
		}

		private void DataSets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (DataSet dataSet in e.OldItems)
					dataSet.DataChanged -= DataSet_DataChanged;
			}
			if (e.NewItems != null)
			{
				foreach (DataSet dataSet in e.NewItems)
					dataSet.DataChanged += DataSet_DataChanged;
			}
			_mainSelectorDataSets.Clear();
			foreach (DataSet dataSet in _dataSets)
				_mainSelectorDataSets.Add(new DataSetWrapper(dataSet));
			if (MainDataSet == null || !_dataSets.Contains(MainDataSet))
				MainDataSet = _dataSets.FirstOrDefault();
			RefreshCharts();
		}

		/// <summary>
		/// An emptied main data set shows nothing, so its dates become unset again: the items read
		/// next, such as another period's bars, open on a range of their own instead of the old one.
		/// </summary>
		private void DataSet_DataChanged(object sender, EventArgs e)
		{
			if (sender == MainDataSet && MainDataSet.Items.Count == 0)
			{
				ClearValue(StartDateProperty);
				ClearValue(EndDateProperty);
			}
			RefreshCharts();
		}

		private void RefreshCharts()
		{
			foreach (Chart chart in _charts)
				chart.Refresh();
			if (_scroller != null)
				_scroller.InvalidateVisual();
		}

		/// <summary>
		/// Wires the panes, selectors and scroller to this chart and makes them its children. The
		/// selectors get the chart before their templates are applied.
		/// </summary>
		private void UpdateChildren()
		{
			foreach (Chart chart in _children.OfType<Chart>().Except(_charts))
				chart.StockChart = null;
			foreach (UIElement child in _children)
			{
				RemoveVisualChild(child);
				RemoveLogicalChild(child);
			}
			foreach (Chart chart in _charts.Where(f => f.StockChart != this))
				chart.StockChart = this;
			if (_scroller != null)
			{
				_scroller.StockChart = this;
				_scroller.Visibility = ScrollerVisibility;
			}
			if (_periodSelector != null)
				_periodSelector.StockChart = this;
			if (_dataSetSelector != null)
				_dataSetSelector.StockChart = this;

			_children = new UIElement[] { _dataSetSelector, _periodSelector }.Concat(_charts).Concat(new UIElement[] { _scroller }).Where(f => f != null).ToList();
			foreach (UIElement child in _children)
			{
				AddVisualChild(child);
				AddLogicalChild(child);
			}
			InvalidateMeasure();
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
		/// Measures the panes in their share of the height, then has every pane keep the widest
		/// value axis room of them all.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			Size size = new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
			foreach (UIElement child in _children.Where(f => !(f is Chart)))
				child.Measure(new Size(size.Width, double.PositiveInfinity));
			List<Rect> rects = GetChartRects(size);
			for (int i = 0; i < _charts.Count; i++)
				_charts[i].Measure(rects[i].Size);
			double left = _charts.Select(f => f._neededLeft).DefaultIfEmpty().Max();
			double right = _charts.Select(f => f._neededRight).DefaultIfEmpty().Max();
			for (int i = 0; i < _charts.Count; i++)
			{
				if (_charts[i]._sharedLeft != left || _charts[i]._sharedRight != right)
				{
					_charts[i]._sharedLeft = left;
					_charts[i]._sharedRight = right;
					_charts[i].InvalidateMeasure();
					_charts[i].Measure(rects[i].Size);
				}
			}
			return size;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			double top = 0;
			foreach (UIElement selector in _children.Where(f => f is PeriodSelector || f is DataSetSelector))
			{
				selector.Arrange(new Rect(0, top, finalSize.Width, selector.DesiredSize.Height));
				top += selector.DesiredSize.Height;
			}
			List<Rect> rects = GetChartRects(finalSize);
			for (int i = 0; i < _charts.Count; i++)
				_charts[i].Arrange(rects[i]);
			if (_scroller != null)
				_scroller.Arrange(new Rect(0, finalSize.Height - _scroller.DesiredSize.Height, finalSize.Width, _scroller.DesiredSize.Height));
			return finalSize;
		}

		/// <summary>
		/// The panes share the height between the selectors and the scroller, the first pane with
		/// weight 3 and every other with weight 1.
		/// </summary>
		private List<Rect> GetChartRects(Size size)
		{
			double top = _children.Where(f => f is PeriodSelector || f is DataSetSelector).Sum(f => f.DesiredSize.Height);
			double height = Math.Max(0, size.Height - top - (_scroller != null ? _scroller.DesiredSize.Height : 0));
			double weights = Math.Max(1, _charts.Count + 2);
			List<Rect> rects = new List<Rect>();
			foreach (Chart chart in _charts)
			{
				double chartHeight = height * (rects.Count == 0 ? 3 : 1) / weights;
				rects.Add(new Rect(0, top, size.Width, chartHeight));
				top += chartHeight;
			}
			return rects;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			if (Background != null)
				drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
		}
	}
}
