/*
 * Shows a log for master accounts, loaded on request for a date range and listed newest first. The
 * toolbar is enabled only while the current account is a MasterAccount, and a disconnect clears
 * the loaded items. Loading disables its button until the request's callback runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
	public partial class MatLogView : UserControl
	{
		System.Windows.Data.ListCollectionView _collectionView;
		ObservableCollection<MatLogItem> _logItems;


		public MatLogView()
		{
			InitializeComponent();

			// Stays disabled until an AccountChanged event shows a master account.
			panelToolbar.IsEnabled = false;

			_logItems = new ObservableCollection<MatLogItem>();

            _collectionView = new System.Windows.Data.ListCollectionView(_logItems);
			// Sorting by Time descending puts the newest entry at the top whatever order the
			// server returns.
			_collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription(nameof(MatLogItem.Time), System.ComponentModel.ListSortDirection.Descending));
			datagridMatLog.ItemsSource = _collectionView;


            TradeManager.Instance.AccountChanged += TradeManager_AccountChanged;
			TradeManager.Instance.ConnectionStateChanged += TradeManager_ConnectionStateChanged;
        }

		private void MatLogView_Loaded(object sender, RoutedEventArgs e)
		{
			dateTimePickerFrom.Value = DateTime.Today;
			dateTimePickerTo.Value = DateTime.Today;
		}
		
		private void TradeManager_AccountChanged(object sender, EventArgs e)
		{
			if (TradeManager.Instance.Account is MasterAccount)
			{
				panelToolbar.IsEnabled = true;
			}
			else
			{
				panelToolbar.IsEnabled = false;
			}
		}
		
		private void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
		{
			if (TradeManager.Instance.ConnectionState == ConnectionState.Disconnected)
			{
				_logItems.Clear();
			}
		}
		
		private void buttonLoad_Click(object sender, RoutedEventArgs e)
		{
			// Both dates are required; with either empty nothing is requested.
			if (!dateTimePickerFrom.Value.HasValue || !dateTimePickerTo.Value.HasValue)
				return;
			

			buttonLoad.IsEnabled = false;

			// The picked dates are only marked as UTC, not converted, so the date the user picks
			// is the date sent.
			DateTime from = DateTime.SpecifyKind(dateTimePickerFrom.Value.Value, DateTimeKind.Utc);
			DateTime to = DateTime.SpecifyKind(dateTimePickerTo.Value.Value, DateTimeKind.Utc);
			// Adding one day makes the To date inclusive: From and To both today gives the range
			// from today 00:00 to tomorrow 00:00.
			to = to.AddDays(1);

			TradeManager.Instance.RequestMatLog(from, to, 100, (MatLogItem[] logItems, ErrorEventArgs error) =>
			{
				// The button is re-enabled whether or not the request failed; on an error the
				// items already shown are kept.
				buttonLoad.IsEnabled = true;

				if (error == null)
				{
					_logItems.Clear();
					foreach (var log in logItems)
					{
						_logItems.Add(log);
					}
				}
			});
		}
	}
}
