/*
 * A WPF view that draws a ChartViewModel's quotations on a stock chart, adding a last-price
 * marker, dashed lines for open trades from TradeManager, and graphs for running indicator robots.
 * SetChartViewModel connects a model: it subscribes to the model and TradeManager events, applies
 * the settings brushes, and creates the price bullet before ShowPriceLine can place it. Each
 * QuotationsChanged event can move the visible range and moves the Close subscription to the
 * newest bar, which keeps the price bullet current. Robot add and remove events create or remove
 * indicator panels and datasets, which are tracked in two dictionaries so later buffer changes can
 * redraw them. Dropping a robot description onto the view starts that robot, and dropping a symbol
 * switches the chart to that symbol.
 */
using AlvaTro.Windows.Stock;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Primitives;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.TradeRobots;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Controls;

namespace DradaRex.Terminal.View
{
	/// <summary>
	/// Interaction logic for ChartView.xaml
	/// </summary>
	public partial class ChartView : UserControl
	{
		private ChartViewModel _chartViewModel;
		/// <summary>
		/// The newest quotation, whose Close changes are watched. It is replaced on every
		/// QuotationsChanged, and the handler moves from the old bar to the new one.
		/// </summary>
		private QuotationModel _lastQuotation;
		/// <summary>
		/// The right-arrow marker that shows the last close on the main chart.
		/// InitializePriceEventBullet creates a new one each time a model is set.
		/// </summary>
		private EventBullet _eventBulletBid;

		/// <summary>
		/// Maps each drawn indicator executor to the chart that holds its graphs, either the main
		/// chart Charts[0] or its own separate panel. A key in this map means the indicator is
		/// currently on screen.
		/// </summary>
		private Dictionary<TradeRobotExecutor, Chart> _indicatorChart = new Dictionary<TradeRobotExecutor, Chart>();
		/// <summary>
		/// Maps each indicator view buffer to its DataSet, so buffer changes can invalidate it and
		/// removal can find its graph and dataset.
		/// </summary>
		private Dictionary<ViewBuffer, DataSet> _viewBufferDataSet = new Dictionary<ViewBuffer, DataSet>();

		public ChartView()
		{
			InitializeComponent();

			Loaded += ChartView_Loaded;
		}

		/// <summary>
		/// Does not take focus when a TabItem or a ChartView already has keyboard focus. Otherwise
		/// the newly loaded chart takes focus.
		/// </summary>
		private void ChartView_Loaded(object sender, RoutedEventArgs e)
		{
			if (Keyboard.FocusedElement is TabItem || Keyboard.FocusedElement is ChartView)
				return;
			Keyboard.Focus(this);
		}

		/// <summary>
		/// Clicking the chart gives it keyboard focus, so key input reaches this view.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			Keyboard.Focus(this);
		}

		protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseRightButtonDown(e);
			Keyboard.Focus(this);
		}

		/// <summary>
		/// The robot format and the symbol format are checked separately, so one drop can carry
		/// either or both. A robot that fails to load shows an error box instead of throwing.
		/// </summary>
		protected override void OnDrop(DragEventArgs e)
		{
			base.OnDrop(e);
			if (_chartViewModel == null)
				return;
			var tradeRobotDescription = e.Data.GetData(typeof(TradeRobotDescription)) as TradeRobotDescription;
			if (tradeRobotDescription != null)
			{
				try
				{
					TradeRobotsController.Instance.StartTradeRobot(tradeRobotDescription, _chartViewModel);
				}
				catch (DradaRex.Terminal.TradeRobots.TradeRobotLoadException ex)
				{
					App.ShowMessageBoxError(ex.Message);
				}
			}
			var symbol = e.Data.GetData(typeof(Symbol)) as Symbol;
			// A symbol equal to the current one is ignored, so the trade lines are not rebuilt for
			// nothing.
			if (symbol != null && symbol.Symbol != _chartViewModel.Symbol)
			{
				_chartViewModel.Symbol = symbol.Symbol;
				_chartViewModel.Period = _chartViewModel.Period;
				// Lines for the old symbol are removed for every trade item. ShowTradesOnChart
				// then adds back only the items whose Symbol matches the new symbol.
				Utils.ForEach(TradeManager.Instance.TradeItems, ti => RemoveTradeItemLine(ti));
				ShowTradesOnChart();
			}
		}

		public ChartViewModel ViewModel
		{
			get { return _chartViewModel; }
		}

		/// <summary>
		/// Finds the first visible bar by matching StartDate exactly. If no quotation has that
		/// time, nothing happens. With more than 20 bars visible, the start moves 10 bars right and
		/// the count drops by 10, so the right edge stays put. Example: index 100 and count 60 give
		/// index 110 and count 50, so the range ends at index 159 as before. With 20 or fewer bars,
		/// the range is set to the same bounds.
		/// </summary>
		public void ZoomIn()
		{
			var q = _chartViewModel.Quotations.FirstOrDefault(qw => qw.Time == stockChart.StartDate);
			if (q != null)
			{
				var count = stockChart.VisibleItemCount;
				int index = _chartViewModel.Quotations.IndexOf(q);
				if (count > 20)
				{
					count -= 10;
					index += 10;
				}
				stockChart.StartDate = _chartViewModel.Quotations[index].Time;
				stockChart.EndDate = _chartViewModel.Quotations[index + count - 1].Time;
			}
		}

		/// <summary>
		/// Widens the view by 20 bars, shifting the start 10 bars left. The start is clamped at 0
		/// and the count at the end of the list. Example with 200 quotations: index 190 and count
		/// 30 become index 180 and count 50; 230 exceeds 200, so the count becomes 20 and the range
		/// ends at index 199.
		/// </summary>
		public void ZoomOut()
		{
			var q = _chartViewModel.Quotations.FirstOrDefault(qw => qw.Time == stockChart.StartDate);
			if (q != null)
			{
				var count = stockChart.VisibleItemCount;
				int index = _chartViewModel.Quotations.IndexOf(q);
				count += 20;
				index -= 10;
				if (index < 0)
					index = 0;
				if (index + count > _chartViewModel.Quotations.Count)
					count = _chartViewModel.Quotations.Count - index;
				stockChart.StartDate = _chartViewModel.Quotations[index].Time;
				stockChart.EndDate = _chartViewModel.Quotations[index + count - 1].Time;
			}
		}

		/// <summary>
		/// The old model's handlers, its last bar's handler and the TradeManager handlers are
		/// detached before the swap, and its price bullet and trade lines leave the chart. With a
		/// null model, the view stays unsubscribed.
		/// </summary>
		public void SetChartViewModel(ChartViewModel chartViewModel)
		{
			if (_chartViewModel != null)
			{
				_chartViewModel.PropertyChanged -= ChartViewModel_PropertyChanged;
				_chartViewModel.QuotationsChanged -= ChartViewModel_QuotationsChanged;
				_chartViewModel.TradeRobotAdded -= ChartViewModel_TradeRobotAdded;
				_chartViewModel.TradeRobotRemoved -= ChartViewModel_TradeRobotRemoved;
				TradeManager.Instance.TradeItemAdded -= TradeManager_TradeItemAdded;
				TradeManager.Instance.TradeItemUpdated -= TradeManager_TradeItemUpdated;
				TradeManager.Instance.TradeItemRemoved -= TradeManager_TradeItemRemoved;
				if (_lastQuotation != null)
					_lastQuotation.PropertyChanged -= LastQuotation_PropertyChanged;
				_lastQuotation = null;
				// The old bullet must leave the chart here, because a new bullet object is created
				// for the next model.
				stockChart.Charts[0].EventBullets.Remove(_eventBulletBid);
				Utils.ForEach(TradeManager.Instance.TradeItems, ti => RemoveTradeItemLine(ti));
			}
			_chartViewModel = chartViewModel;
			if (_chartViewModel != null)
			{
				_chartViewModel.PropertyChanged += ChartViewModel_PropertyChanged;
				_chartViewModel.QuotationsChanged += ChartViewModel_QuotationsChanged;
				_chartViewModel.TradeRobotAdded += ChartViewModel_TradeRobotAdded;
				_chartViewModel.TradeRobotRemoved += ChartViewModel_TradeRobotRemoved;
				// The main candlestick dataset reads the model's quotation list directly.
				chartDataSet.ItemsSource = _chartViewModel.Quotations;

				LayoutRoot.Background = _chartViewModel.Settings.Background;

				stockChart.Foreground = _chartViewModel.Settings.Foreground;
				stockChart.Charts[0].PlotAreaBackground = _chartViewModel.Settings.Background;
				stockChart.Charts[0].PlotAreaBorderBrush = _chartViewModel.Settings.GridBrush;
				stockChart.Charts[0].DateTimeAxis.ValuesForeground = _chartViewModel.Settings.Foreground;
				stockChart.Charts[0].RightValueAxis.ValuesForeground = _chartViewModel.Settings.Foreground;
				stockChart.Charts[0].DateTimeAxisGrid.Stroke = _chartViewModel.Settings.GridBrush;
				stockChart.Charts[0].RightValueAxisGrid.Stroke = _chartViewModel.Settings.GridBrush;
				stockChart.Charts[0].RightValueAxis.ValuesFormatString = _chartViewModel.PriceFormat;
				stockChart.Charts[0].Graphs[0].PositiveBrush = _chartViewModel.Settings.PositiveBarBrush;
				stockChart.Charts[0].Graphs[0].NegativeBrush = _chartViewModel.Settings.NegativeBarBrush;
				stockChart.Charts[0].Graphs[0].PositiveBarBorderBrush = _chartViewModel.Settings.PositiveBarBorderBrush;
				stockChart.Charts[0].Graphs[0].NegativeBarBorderBrush = _chartViewModel.Settings.NegativeBarBorderBrush;
				stockChart.Charts[0].Graphs[0].LegendValueFormatString = _chartViewModel.PriceFormat;
				stockChart.Charts[0].Legend.PositiveValueForeground = _chartViewModel.Settings.PositiveBarBrush;
				stockChart.Charts[0].Legend.NegativeValueForeground = _chartViewModel.Settings.NegativeBarBrush;
				stockChart.Scroller.ChartBackground = _chartViewModel.Settings.Background;

				// The bullet has to exist before ShowPriceLine adds it to the chart.
				InitializePriceEventBullet();
				ShowScroller();
				ShowPriceLine();
				ShowTradesOnChart();
				// Runs after the fill brushes above have been set. For Candlestick it replaces
				// those fills with transparent ones.
				UpdateChartType();
				UpdateImageRunningRobots();

				// TradeManager events are subscribed after the existing trades are drawn.
				// AddTradeItemLine skips a trade that already has a line, so an overlap causes no
				// duplicate.
				TradeManager.Instance.TradeItemAdded += TradeManager_TradeItemAdded;
				TradeManager.Instance.TradeItemUpdated += TradeManager_TradeItemUpdated;
				TradeManager.Instance.TradeItemRemoved += TradeManager_TradeItemRemoved;
			}
		}

		/// <summary>
		/// Dispatches on the property name. Nested settings arrive as dotted names, such as
		/// "Settings.ShowPriceLine". Names not listed here are ignored.
		/// </summary>
		private void ChartViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Period")
			{
				// The title is updated only when the view sits inside an AvalonDock document.
				var documentPane = Utils.FindVisualParent<LayoutDocumentControl>(this);
				if (documentPane != null)
				{
					documentPane.Model.Title = _chartViewModel.Title;
				}
				return;
			}
			if (e.PropertyName == "ChartType")
			{
				UpdateChartType();
				return;
			}
			if (e.PropertyName == "PriceFormat")
			{
				stockChart.Charts[0].RightValueAxis.ValuesFormatString = _chartViewModel.PriceFormat;
				stockChart.Charts[0].Graphs[0].LegendValueFormatString = _chartViewModel.PriceFormat;
				return;
			}
			if (e.PropertyName == "Settings.ShowPriceLine")
			{
				ShowPriceLine();
				return;
			}
			if (e.PropertyName == "Settings.ShowScroller")
			{
				ShowScroller();
				return;
			}
			if (e.PropertyName == "GlobalSettings.ShowTradeItemsOnChart")
			{
				ShowTradesOnChart();
				return;
			}
		}

		/// <summary>
		/// With AutoScroll on and more bars than fit, the view keeps the same visible count ending
		/// at the newest bar. Example: 300 quotations with 80 visible give a start at index 220 and
		/// an end at 299. When nothing is visible yet, it shows the last 50 bars, or all bars if
		/// there are 50 or fewer.
		/// </summary>
		private void ChartViewModel_QuotationsChanged(object sender, EventArgs e)
		{
			var count = stockChart.VisibleItemCount;
			if (_chartViewModel.Settings.AutoScroll && count > 0 && _chartViewModel.Quotations.Count > count)
			{
				stockChart.StartDate = _chartViewModel.Quotations[_chartViewModel.Quotations.Count - count].Time;
				stockChart.EndDate = _chartViewModel.Quotations.Last().Time;
			}
			if ((count == 0) && (_chartViewModel.Quotations.Count > 0))
			{
				if (_chartViewModel.Quotations.Count > 50)
					stockChart.StartDate = _chartViewModel.Quotations[_chartViewModel.Quotations.Count - 50].Time;
				else
					stockChart.StartDate = _chartViewModel.Quotations.First().Time;
				stockChart.EndDate = _chartViewModel.Quotations.Last().Time;
			}
			// The Close handler moves from the previous last bar to the new one, so only the
			// newest bar drives the bullet. With an empty list it stays detached.
			if (_lastQuotation != null)
				_lastQuotation.PropertyChanged -= LastQuotation_PropertyChanged;
			_lastQuotation = _chartViewModel.Quotations.LastOrDefault();
			if (_lastQuotation != null)
				_lastQuotation.PropertyChanged += LastQuotation_PropertyChanged;
			UpdatePriceEventBullet();
		}

		/// <summary>
		/// A new Close on the newest bar moves the price marker and makes the main dataset redraw
		/// the forming bar.
		/// </summary>
		private void LastQuotation_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Close")
			{
				UpdatePriceEventBullet();
				chartDataSet.InvalidateData();
			}
		}

		private void UpdateChartType()
		{
			if (_chartViewModel == null)
				return;
			// Ohlc is drawn as OHLC bars; every other type gets candlesticks.
			stockChart.Charts[0].Graphs[0].GraphType = _chartViewModel.ChartType == ChartType.Ohlc ? GraphType.Ohlc : GraphType.Candlestick;
			stockChart.Charts[0].Refresh();
			// Candlesticks get transparent fills, so only the border brushes colour them. Other
			// types use the settings fill brushes.
			if (_chartViewModel.ChartType == ChartType.Candlestick)
			{
				stockChart.Charts[0].Graphs[0].PositiveBrush = new SolidColorBrush(Colors.Transparent);
				stockChart.Charts[0].Graphs[0].NegativeBrush = new SolidColorBrush(Colors.Transparent);
			}
			else
			{
				stockChart.Charts[0].Graphs[0].PositiveBrush = _chartViewModel.Settings.PositiveBarBrush;
				stockChart.Charts[0].Graphs[0].NegativeBrush = _chartViewModel.Settings.NegativeBarBrush;
			}
			stockChart.Charts[0].Graphs[0].PositiveBarBorderBrush = _chartViewModel.Settings.PositiveBarBorderBrush;
			stockChart.Charts[0].Graphs[0].NegativeBarBorderBrush = _chartViewModel.Settings.NegativeBarBorderBrush;
		}

		/// <summary>
		/// The bullet starts at value 0 with a blank label until UpdatePriceEventBullet fills it
		/// from the newest quotation.
		/// </summary>
		private void InitializePriceEventBullet()
		{
			_eventBulletBid = new EventBullet()
			{
				BulletType = EventBulletType.ArrowRight,
				Stroke = _chartViewModel.Settings.PriceLineBrush,
				TextBrush = _chartViewModel.Settings.PriceLineTextBrush,
				DataItem = new EventDataItem()
				{
					Value = 0,
					Symbol = string.Empty,
				},
			};
		}

		/// <summary>
		/// Copies the last close into the bullet and formats the label with the model's
		/// PriceFormat. Without a last quotation, the bullet is left unchanged.
		/// </summary>
		private void UpdatePriceEventBullet()
		{
			if (_lastQuotation != null)
			{
				_eventBulletBid.DataItem.Value = _lastQuotation.Close;
				_eventBulletBid.DataItem.Symbol = _lastQuotation.Close.ToString(_chartViewModel.PriceFormat);
			}
		}

		private void ShowPriceLine()
		{
			if (_chartViewModel.Settings.ShowPriceLine)
			{
				// The Contains check lets this method run again on every setting change without
				// adding the bullet twice.
				if (!stockChart.Charts[0].EventBullets.Contains(_eventBulletBid))
					stockChart.Charts[0].EventBullets.Add(_eventBulletBid);
			}
			else
				stockChart.Charts[0].EventBullets.Remove(_eventBulletBid);
			// The chart does not redraw on its own after a bullet is added or removed, so Refresh
			// is called here and in the trade line methods.
			stockChart.Charts[0].Refresh();
		}

		private void ShowScroller()
		{
			if (_chartViewModel.Settings.ShowScroller)
				stockChart.ScrollerVisibility = Visibility.Visible;
			else
				stockChart.ScrollerVisibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Draws one dashed, labelled line at a trade's open price. Trades for other symbols are
		/// skipped, and the bullet's Tag holds the trade so it can be found by reference later.
		/// </summary>
		private void AddTradeItemLine(TradeItem tradeItem)
		{
			if (_chartViewModel == null)
				return;
			if (tradeItem.Symbol != _chartViewModel.Symbol)
				return;
			if (stockChart.Charts[0].EventBullets.Any(b => b.Tag == tradeItem))
				return;
			// The dash pattern is 5 units of line followed by a 5 unit gap.
			var dash = new DoubleCollection();
			dash.Add(5.0);
			dash.Add(5.0);

			var eventBullet = new EventBullet()
			{
				Tag = tradeItem,
				BulletType = EventBulletType.ArrowSolidTopLeft,
				Stroke = _chartViewModel.Settings.TradeLineBrush,
				StrokeDashArray = dash,
				TextBrush = _chartViewModel.Settings.TradeLineTextBrush,
				DataItem = new EventDataItem()
				{
					Value = (double)tradeItem.OpenPrice,
					Symbol = string.Format(Strings.CHART_TradeDescription,
						tradeItem.Id,
						CustomEnumTypeConverter<DradaRex.Core.TradeCommand>.GetDescription(tradeItem.Command),
						tradeItem.Volume,
						tradeItem.OpenPrice.ToString(_chartViewModel.PriceFormat)
						)
				},
			};
			stockChart.Charts[0].EventBullets.Insert(0, eventBullet);
			stockChart.Charts[0].Refresh();
		}

		private void UpdateTradeItemLine(TradeItem tradeItem)
		{
			// Only trades that were drawn have a bullet, so updates for other symbols, or while
			// lines are hidden, do nothing.
			var eventBullet = stockChart.Charts[0].EventBullets.FirstOrDefault(b => b.Tag == tradeItem);
			if (eventBullet != null)
			{
				eventBullet.DataItem.Value = (double)tradeItem.OpenPrice;
				eventBullet.DataItem.Symbol = string.Format(Strings.CHART_TradeDescription,
						tradeItem.Id,
						CustomEnumTypeConverter<DradaRex.Core.TradeCommand>.GetDescription(tradeItem.Command),
						tradeItem.Volume,
						tradeItem.OpenPrice.ToString(_chartViewModel.PriceFormat)
						);
				stockChart.Charts[0].Refresh();
			}
		}

		/// <summary>
		/// Any exception from removing the bullet or refreshing the chart is caught and ignored, so
		/// loops over all trade items carry on.
		/// </summary>
		private void RemoveTradeItemLine(TradeItem tradeItem)
		{
			var eventBullet = stockChart.Charts[0].EventBullets.FirstOrDefault(b => b.Tag == tradeItem);
			if (eventBullet != null)
			{
				try
				{
					stockChart.Charts[0].EventBullets.Remove(eventBullet);
					stockChart.Charts[0].Refresh();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Adds or removes lines for every trade item, following the global ShowTradeItemsOnChart
		/// setting.
		/// </summary>
		private void ShowTradesOnChart()
		{
			if (SettingsController.Instance.GlobalSettings.ShowTradeItemsOnChart)
			{
				Utils.ForEach(TradeManager.Instance.TradeItems, ti => AddTradeItemLine(ti));
			}
			else
			{
				Utils.ForEach(TradeManager.Instance.TradeItems, ti => RemoveTradeItemLine(ti));
			}
		}

		/// <summary>
		/// This handler and the two below act only while lines are shown. When lines are hidden,
		/// ShowTradesOnChart has already removed them all.
		/// </summary>
		private void TradeManager_TradeItemAdded(object sender, TradeItemEventArgs e)
		{
			if (SettingsController.Instance.GlobalSettings.ShowTradeItemsOnChart)
			{
				AddTradeItemLine(e.TradeItem);
			}
		}

		private void TradeManager_TradeItemUpdated(object sender, TradeItemEventArgs e)
		{
			if (SettingsController.Instance.GlobalSettings.ShowTradeItemsOnChart)
			{
				UpdateTradeItemLine(e.TradeItem);
			}
		}

		private void TradeManager_TradeItemRemoved(object sender, TradeItemEventArgs e)
		{
			if (SettingsController.Instance.GlobalSettings.ShowTradeItemsOnChart)
			{
				RemoveTradeItemLine(e.TradeItem);
			}
		}

		/// <summary>
		/// Only running indicators get graphs, appended after every existing chart, as the bottom
		/// panel if separate. Other robots only change the running-robots icon.
		/// </summary>
		private void ChartViewModel_TradeRobotAdded(object sender, TradeRobotEventArgs e)
		{
			if (e.TradeRobotExecutor.IsRunning && e.TradeRobotExecutor.IsIndicator)
				InsertIndicatorOnChart(stockChart.Charts.Count, e.TradeRobotExecutor);
			UpdateImageRunningRobots();
		}

		private void ChartViewModel_TradeRobotRemoved(object sender, TradeRobotEventArgs e)
		{
			// The key check skips robots that were never drawn, such as non-running or
			// non-indicator robots.
			if (_indicatorChart.ContainsKey(e.TradeRobotExecutor))
			{
				RemoveIndicatorFromChart(e.TradeRobotExecutor);
			}
			UpdateImageRunningRobots();
		}

		/// <summary>
		/// Adds the robot's view buffers as graphs, either on the main chart or on a new panel
		/// styled from the main chart and the settings. Each buffer gets its own DataSet, bound to
		/// its Points through the Time and Value paths. Dictionary.Add throws if the executor or a
		/// buffer is already registered.
		/// </summary>
		private void InsertIndicatorOnChart(int index, TradeRobotExecutor robotExecutor)
		{
			Chart chart = stockChart.Charts[0];
			if (robotExecutor.IsIndicatorSeparateWindow)
			{
				chart = new Chart();
				chart.PlotAreaBorderBrush = stockChart.Charts[0].PlotAreaBorderBrush;
				chart.PlotAreaBackground = _chartViewModel.Settings.Background;
				chart.Legend = new Legend() { IsEnabled = false };
				chart.DateTimeAxis = new DateTimeAxis()
				{
					ValuesForeground = _chartViewModel.Settings.Foreground,
					Stroke = stockChart.Charts[0].DateTimeAxis.Stroke,
					ValuesInside = false,
				};
				chart.DateTimeAxisGrid = new DateTimeAxisGrid()
				{
					Stroke = _chartViewModel.Settings.GridBrush,
					DashArray = stockChart.Charts[0].DateTimeAxisGrid.DashArray,
				};
				chart.RightValueAxis = new ValueAxis()
				{
					ValuesForeground = _chartViewModel.Settings.Foreground,
					Stroke = stockChart.Charts[0].RightValueAxis.Stroke,
					ValuesFormatString = _chartViewModel.PriceFormat,
					ValuesInside = false,
				};
				chart.RightValueAxisGrid = new ValueGrid()
				{
					Stroke = _chartViewModel.Settings.GridBrush,
					DashArray = stockChart.Charts[0].RightValueAxisGrid.DashArray,
					CountHint = 10,
				};
				chart.IsDataGroupingEnabled = false;
			}
			// Buffers are added from last to first, so each buffer's graph comes after the main
			// chart's graphs in the collection.
			for (int i = robotExecutor.Context.ViewBuffers.Length - 1; i >= 0; i--)
			{
				var viewBuffer = robotExecutor.Context.ViewBuffers[i];
				var graph = new Graph();
				graph.GraphType = GraphType.Line;
				graph.DataField = DataItemField.Value;
				graph.ValueAxis = GraphValueAxis.Right;
				graph.LegendPeriodItemType = LegendItemType.Message;
				graph.LegendValueFormatString = _chartViewModel.PriceFormat;
				graph.LegendValueLabelText = viewBuffer.Name + ": ";
				graph.Brush = viewBuffer.Brush;
				if (viewBuffer.BufferStyle == DradaRex.TradeRobots.Api.BufferStyle.Histogram)
				{
					graph.GraphType = GraphType.Histogram;
				}
				if (viewBuffer.BufferStyle == DradaRex.TradeRobots.Api.BufferStyle.DashLine)
				{
					graph.DashArray = new DoubleCollection(new double[] { 5, 5 });
				}
				var dataSet = new DataSet();
				dataSet.DateMemberPath = "Time";
				dataSet.ValueMemberPath = "Value";
				dataSet.ItemsSource = viewBuffer.Points;
				stockChart.DataSets.Add(dataSet);
				_viewBufferDataSet.Add(viewBuffer, dataSet);
				graph.DataSet = dataSet;
				chart.Graphs.Add(graph);
			}
			// Date labels stay visible only on the bottom chart. A panel inserted before the end
			// hides its own labels. An appended panel instead hides the labels of the chart that
			// used to be last.
			if (robotExecutor.IsIndicatorSeparateWindow)
			{
				if (index != stockChart.Charts.Count)
				{
					chart.DateTimeAxis.ValuesForeground = new SolidColorBrush(Colors.Transparent);
				}
				else
				{
					stockChart.Charts[stockChart.Charts.Count - 1].DateTimeAxis.ValuesForeground = new SolidColorBrush(Colors.Transparent);
				}
				stockChart.Charts.Insert(index, chart);
			}
			_indicatorChart.Add(robotExecutor, chart);

			// Buffer changes from the robot trigger TradeRobotContext_ViewBuffersChanged, which
			// invalidates the matching datasets.
			robotExecutor.Context.ViewBuffersChanged += TradeRobotContext_ViewBuffersChanged;
		}

		/// <summary>
		/// Undoes InsertIndicatorOnChart. A separate panel is removed together with its graphs, and
		/// if it was the bottom chart, the new bottom chart gets its date labels back. Each
		/// buffer's graph is then searched on the main chart from index 1, skipping the price graph
		/// at index 0. Its dataset is then removed from the chart and from the map.
		/// </summary>
		private void RemoveIndicatorFromChart(TradeRobotExecutor robotExecutor)
		{
			robotExecutor.Context.ViewBuffersChanged -= TradeRobotContext_ViewBuffersChanged;

			var chart = _indicatorChart[robotExecutor];
			if (chart != stockChart.Charts[0])
			{
				var index = stockChart.Charts.IndexOf(chart);
				stockChart.Charts.RemoveAt(index);
				if (index == stockChart.Charts.Count)
				{
					stockChart.Charts[stockChart.Charts.Count - 1].DateTimeAxis.ValuesForeground = _chartViewModel.Settings.Foreground;
				}
			}
			_indicatorChart.Remove(robotExecutor);

			for (int i = 0; i < robotExecutor.Context.ViewBuffers.Length; i++)
			{
				var viewBuffer = robotExecutor.Context.ViewBuffers[i];
				var dataSet = _viewBufferDataSet[viewBuffer];

				for (int j = 1; j < stockChart.Charts[0].Graphs.Count; j++)
				{
					if (stockChart.Charts[0].Graphs[j].DataSet == dataSet)
					{
						stockChart.Charts[0].Graphs.RemoveAt(j);
						break;
					}
				}
				stockChart.DataSets.Remove(dataSet);

				_viewBufferDataSet.Remove(viewBuffer);
			}
		}
		/// <summary>
		/// Redraws only the sender's buffers that have a dataset. Buffers the view never drew are
		/// ignored.
		/// </summary>
		private void TradeRobotContext_ViewBuffersChanged(object sender, EventArgs e)
		{
			foreach (var viewBuffer in (sender as TradeRobotContext).ViewBuffers)
			{
				if (_viewBufferDataSet.ContainsKey(viewBuffer))
				{
					_viewBufferDataSet[viewBuffer].InvalidateData();
				}
			}
		}

		/// <summary>
		/// The icon click runs the ChartTradeRobots command with no parameter and no target.
		/// </summary>
		private void ImageRunningRobots_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			TradeCommands.ChartTradeRobots.Execute(null, null);
		}

		/// <summary>
		/// The icon shows while any running robot is not an indicator. Hidden rather than Collapsed
		/// keeps its layout space.
		/// </summary>
		private void UpdateImageRunningRobots()
		{
			var isVisible = _chartViewModel.TradeRobotsExecutors.Any(re => re.IsRunning && !re.IsIndicator);
			imageRunningRobots.Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
		}
	}
}
