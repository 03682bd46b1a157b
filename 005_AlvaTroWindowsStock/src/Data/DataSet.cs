using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock.Data
{
	/// <summary>
	/// Reads the objects of ItemsSource into Items, one DataItem each, in the source's order, which
	/// must be ascending by date. Dates and values are read from the public properties named by the
	/// member paths; Open, High, Low, Close and Volume are read from properties of those names. A
	/// source that raises collection changes is followed at once; otherwise InvalidateData re-reads
	/// it. Set the member paths before ItemsSource.
	/// </summary>
	public class DataSet : DependencyObject
	{
		public static readonly DependencyProperty ShortTitleProperty =
			DependencyProperty.Register("ShortTitle", typeof(string), typeof(DataSet), new PropertyMetadata(string.Empty));

		/// <summary>
		/// Written only when the items are read: the coarsest interval that the smallest gap between
		/// two items fills and on whose bucket starts all items sit, so that snapping an item's date
		/// to it keeps the date. Raw for sub-minute gaps or fewer than two items. Example: hourly
		/// items at half past give ThirtyMinutes.
		/// </summary>
		public static readonly DependencyProperty DataPrecisionProperty =
			DependencyProperty.Register("DataPrecision", typeof(DataGroupingInterval), typeof(DataSet), new PropertyMetadata(DataGroupingInterval.Raw));

		private static readonly TimeSpan[] PrecisionGaps = { TimeSpan.FromDays(28), TimeSpan.FromDays(7), TimeSpan.FromDays(1), TimeSpan.FromHours(4), TimeSpan.FromHours(2), TimeSpan.FromHours(1), TimeSpan.FromMinutes(30), TimeSpan.FromMinutes(15), TimeSpan.FromMinutes(10), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1) };
		private static readonly DataGroupingInterval[] PrecisionIntervals = { DataGroupingInterval.Month, DataGroupingInterval.Week, DataGroupingInterval.Day, DataGroupingInterval.FourHours, DataGroupingInterval.TwoHours, DataGroupingInterval.Hour, DataGroupingInterval.ThirtyMinutes, DataGroupingInterval.FifteenMinutes, DataGroupingInterval.TenMinutes, DataGroupingInterval.FiveMinutes, DataGroupingInterval.Minute };

		private Collection<DataItem> _items = new Collection<DataItem>();
		private ObservableCollection<EventDataItem> _events = new ObservableCollection<EventDataItem>();
		private IEnumerable _itemsSource;

		public DataSet()
		{
			DateMemberPath = "Time";
			ValueMemberPath = "Close";
			_events.CollectionChanged += (sender, e) => OnDataChanged();
		}

		/// <summary>
		/// Raised after the items were read again or the events changed.
		/// </summary>
		internal event EventHandler DataChanged;

		/// <summary>
		/// Looked up by StockChart.GetDataSetByID for Graph.DataSetID.
		/// </summary>
		public string ID { get; set; }

		public string ShortTitle
		{
			get { return (string)GetValue(ShortTitleProperty); }
			set { SetValue(ShortTitleProperty, value); }
		}

		public DataGroupingInterval DataPrecision
		{
			get { return (DataGroupingInterval)GetValue(DataPrecisionProperty); }
		}

		public string DateMemberPath { get; set; }

		public string ValueMemberPath { get; set; }

		public IEnumerable ItemsSource
		{
			get { return _itemsSource; }
			set
			{
				if (_itemsSource is INotifyCollectionChanged)
					((INotifyCollectionChanged)_itemsSource).CollectionChanged -= ItemsSource_CollectionChanged;
				_itemsSource = value;
				if (_itemsSource is INotifyCollectionChanged)
					((INotifyCollectionChanged)_itemsSource).CollectionChanged += ItemsSource_CollectionChanged;
				InvalidateData();
			}
		}

		public Collection<DataItem> Items
		{
			get { return _items; }
		}

		public ObservableCollection<EventDataItem> Events
		{
			get { return _events; }
		}

		/// <summary>
		/// Date of the first item, DateTime.MinValue while there is none.
		/// </summary>
		public DateTime StartDate
		{
			get { return _items.Count > 0 ? _items[0].Date : DateTime.MinValue; }
		}

		/// <summary>
		/// Date of the last item, DateTime.MaxValue while there is none.
		/// </summary>
		public DateTime EndDate
		{
			get { return _items.Count > 0 ? _items[_items.Count - 1].Date : DateTime.MaxValue; }
		}

		/// <summary>
		/// Reads every source item again.
		/// </summary>
		public void InvalidateData()
		{
			_items.Clear();
			if (_itemsSource != null)
			{
				foreach (object item in _itemsSource)
					_items.Add(ReadItem(item));
			}
			OnItemsRead();
		}

		/// <summary>
		/// Items added at the end are appended; any other change reads the whole source again.
		/// </summary>
		private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex == _items.Count)
			{
				foreach (object item in e.NewItems)
					_items.Add(ReadItem(item));
				OnItemsRead();
			}
			else
			{
				InvalidateData();
			}
		}

		private void OnItemsRead()
		{
			TimeSpan gap = TimeSpan.MaxValue;
			for (int i = 1; i < _items.Count; i++)
			{
				TimeSpan difference = _items[i].Date - _items[i - 1].Date;
				if (difference > TimeSpan.Zero && difference < gap)
					gap = difference;
			}
			DataGroupingInterval precision = DataGroupingInterval.Raw;
			for (int i = 0; i < PrecisionGaps.Length && gap != TimeSpan.MaxValue; i++)
			{
				if (gap >= PrecisionGaps[i] && _items.All(f => f.Date.GetGroupingDateTime(PrecisionIntervals[i]) == f.Date))
				{
					precision = PrecisionIntervals[i];
					break;
				}
			}
			SetValue(DataPrecisionProperty, precision);
			OnDataChanged();
		}

		private void OnDataChanged()
		{
			EventHandler handler = DataChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private DataItem ReadItem(object item)
		{
			object date = ReadMember(item, DateMemberPath);
			return new DataItem()
			{
				Date = date is DateTime ? (DateTime)date : DateTime.MinValue,
				Open = ReadValue(item, "Open"),
				High = ReadValue(item, "High"),
				Low = ReadValue(item, "Low"),
				Close = ReadValue(item, "Close"),
				Value = ReadValue(item, ValueMemberPath),
				Volume = ReadValue(item, "Volume")
			};
		}

		private static double ReadValue(object item, string memberPath)
		{
			object value = ReadMember(item, memberPath);
			return value != null ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : double.NaN;
		}

		/// <summary>
		/// Reflection rather than a binding, so public properties of internal classes are read too.
		/// </summary>
		private static object ReadMember(object item, string memberPath)
		{
			PropertyInfo property = item != null && !string.IsNullOrEmpty(memberPath) ? item.GetType().GetProperty(memberPath) : null;
			return property != null ? property.GetValue(item, null) : null;
		}

		/// <summary>
		/// Start of the period after the given date, at this set's precision.
		/// </summary>
		public DateTime GetNextPeriodDate(DateTime date)
		{
			return date.GetNextGroupingDateTime(DataPrecision);
		}

		/// <summary>
		/// Field value of the last item up to toDate minus that of the first item from fromDate. NaN
		/// when either is missing.
		/// </summary>
		public double GetPeriodValueChange(DataItemField field, DateTime fromDate, DateTime toDate)
		{
			DataItem first = _items.FirstOrDefault(f => f.Date >= fromDate);
			DataItem last = _items.LastOrDefault(f => f.Date <= toDate);
			return first != null && last != null ? last.GetValue(field) - first.GetValue(field) : double.NaN;
		}

		/// <summary>
		/// The same change in percent of the first value. Example: 50 to 55 gives 10.
		/// </summary>
		public double GetPeriodPercentChange(DataItemField field, DateTime fromDate, DateTime toDate)
		{
			DataItem first = _items.FirstOrDefault(f => f.Date >= fromDate);
			DataItem last = _items.LastOrDefault(f => f.Date <= toDate);
			return first != null && last != null ? last.GetValue(field) / first.GetValue(field) * 100.0 - 100.0 : double.NaN;
		}
	}
}
