/*
 * Shows the order book of the symbol currently selected in the symbols list and keeps it current.
 * A refresh runs every 30 seconds on a UI-thread timer, whenever the connection becomes Connected,
 * and whenever the selection changes. Each refresh requests the book and replaces the grid's items
 * with the result. Subscriptions and the timer are active only between Loaded and Unloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using DradaRex.Core;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
    public partial class OrderBookView : UserControl
    {
        private readonly ObservableCollection<OrderBookItem> _items;
        /// <summary>
        /// DispatcherTimer raises Tick on the UI thread, so the refresh it triggers can touch the
        /// bound collection directly.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _refreshTimer;
        private string _symbol;

		public OrderBookView()
		{
			this.InitializeComponent();

            _items = new ObservableCollection<OrderBookItem>();
            _refreshTimer = new System.Windows.Threading.DispatcherTimer();
            _refreshTimer.Interval = new TimeSpan(0, 0, 30);
            _refreshTimer.Tick += RefreshTimer_Tick;
            datagridBookItems.ItemsSource = _items;
		}

        /// <summary>
        /// Subscriptions and the timer start on Loaded rather than in the constructor, so they
        /// begin only once the view is shown, and end on Unloaded.
        /// </summary>
        private void OrderBookView_Loaded(object sender, RoutedEventArgs e)
        {
            TradeManager.Instance.ConnectionStateChanged += TradeManager_ConnectionStateChanged;
            MainViewModel.Instance.SymbolsView.SelectedSymbolChanged += SymbolsView_SelectedSymbolChanged;

            // Null when nothing is selected; RefreshOrderBook then empties the grid instead of
            // sending a request.
            _symbol = MainViewModel.Instance.SymbolsView.SelectedSymbol?.Symbol;
            textblockSymbol.Text = _symbol;

            _refreshTimer.Start();
        }

        private void OrderBookView_Unloaded(object sender, RoutedEventArgs e)
        {
            TradeManager.Instance.ConnectionStateChanged -= TradeManager_ConnectionStateChanged;
            MainViewModel.Instance.SymbolsView.SelectedSymbolChanged -= SymbolsView_SelectedSymbolChanged;
            _refreshTimer.Stop();
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshOrderBook();
        }

        private void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            if (e.State == ConnectionState.Connected)
            {
                RefreshOrderBook();
            }
        }

        private void SymbolsView_SelectedSymbolChanged(object sender, EventArgs e)
        {
            _symbol = MainViewModel.Instance.SymbolsView.SelectedSymbol?.Symbol;
            textblockSymbol.Text = _symbol;
            RefreshOrderBook();
        }

        /// <summary>
        /// Does nothing while disconnected, so the previous book stays on screen until a later
        /// trigger after reconnection.
        /// </summary>
        private void RefreshOrderBook()
        {
            if (_symbol == null)
            {
                _items.Clear();
                return;
            }
            if (TradeManager.Instance.ConnectionState == ConnectionState.Connected)
            {
                TradeManager.Instance.RequestOrderBook(_symbol, (OrderBookItem[] items, ErrorEventArgs error) =>
                {
                    // The response can arrive after the view has been unloaded, and is then
                    // dropped.
                    if (!IsLoaded)
                        return;

                    // A null result leaves the current items in place; the error argument is not
                    // examined here.
                    if (items != null)
                    {
                        _items.Clear();
                        Utils.AddRange(_items, items);
                    }
                });
            }
        }
    }
}
