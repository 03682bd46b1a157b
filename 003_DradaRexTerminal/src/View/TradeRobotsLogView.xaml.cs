/*
 * Shows the trade robot entries of the global logger newest first, with a combo box that narrows
 * them to one Method name. The combo always keeps "All" at index 0 and gains each new name as log
 * items arrive. Clearing resets the combo and deletes every trade robot entry from the logger.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DradaRex.Core;

namespace DradaRex.Terminal.View
{
	public partial class TradeRobotsLogView : UserControl
	{
		System.Windows.Data.ListCollectionView _logItemsCollectionView;
		ObservableCollection<string> _robotsNamesCollection;


		public TradeRobotsLogView()
		{
			InitializeComponent();

            _logItemsCollectionView = new System.Windows.Data.ListCollectionView(Logger.LogItems);
			_logItemsCollectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription(nameof(LogItem.Time), System.ComponentModel.ListSortDirection.Descending));
			_logItemsCollectionView.Filter = FilterLogItems;
			datagridTradeRobotsLog.ItemsSource = _logItemsCollectionView;


			_robotsNamesCollection = new ObservableCollection<string>();
			_robotsNamesCollection.Add("All");
			comboboxTradeRobots.ItemsSource = _robotsNamesCollection;
			comboboxTradeRobots.SelectedIndex = 0;

			// Only added items feed the name list, so entries already in the log at construction
			// do not get a combo entry.
			Logger.LogItems.CollectionChanged += LogItems_CollectionChanged;
		}


		bool FilterLogItems(object item)
		{
			var logItem = item as LogItem;
			// SelectedIndex 0 is "All" and -1 is no selection; both show every trade robot entry.
			return logItem.Type == LogItemType.TradeRobot && (comboboxTradeRobots.SelectedIndex <= 0 || logItem.Method == (string)comboboxTradeRobots.SelectedItem);
		}

		private void LogItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
			{
				foreach (LogItem item in e.NewItems)
				{
					if (item.Type == LogItemType.TradeRobot)
					{
						// Skipping the fixed first entry lets a robot whose name is "All" still
						// get its own entry.
						if (!_robotsNamesCollection.Skip(1).Contains(item.Method))
						{
							_robotsNamesCollection.Add(item.Method);
						}
					}
				}
			}
		}
		


		private void comboboxTradeRobots_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			_logItemsCollectionView.Refresh();
		}

		private void buttonClearAll_Click(object sender, RoutedEventArgs e)
		{
			// Selecting "All" first keeps the selection off the names about to be removed.
			comboboxTradeRobots.SelectedIndex = 0;

			while (_robotsNamesCollection.Count > 1)
			{
				_robotsNamesCollection.RemoveAt(1);
			}

			// ToList takes a snapshot, since removing from LogItems while enumerating it would
			// throw.
			Logger.LogItems.Where(item => item.Type == LogItemType.TradeRobot).ToList().ForEach(item => Logger.LogItems.Remove(item));
		}
		
		private void datagridTradeRobotsLog_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
		{
		}
	}
}
