using System;
using System.Windows;
using System.Windows.Controls;
using DradaRex.Core;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
    /// <summary>
    /// The tick chart pane: the latest ticks of the symbol last selected in the symbols or the
    /// binary symbols view.
    /// </summary>
    public partial class TickChartView : UserControl
    {
        private SymbolBase _symbol;

        public TickChartView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribes once, on the first Loaded, when MainViewModel has made the symbols views.
        /// </summary>
        private void TickChartView_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= TickChartView_Loaded;
            TradeManager.Instance.Tick += TradeManager_Tick;
            MainViewModel.Instance.SymbolsView.SelectedSymbolChanged += SymbolsView_SelectedSymbolChanged;
            MainViewModel.Instance.BinarySymbolsView.SelectedSymbolChanged += BinarySymbolsView_SelectedSymbolChanged;

            ShowSymbol(MainViewModel.Instance.SymbolsView.SelectedSymbol);
        }

        private void SymbolsView_SelectedSymbolChanged(object sender, EventArgs e)
        {
            ShowSymbol(MainViewModel.Instance.SymbolsView.SelectedSymbol);
        }

        private void BinarySymbolsView_SelectedSymbolChanged(object sender, EventArgs e)
        {
            ShowSymbol(MainViewModel.Instance.BinarySymbolsView.SelectedSymbol);
        }

        /// <summary>
        /// Starts the chart again from the cached ticks of a newly selected symbol. No selection
        /// keeps the chart as it is.
        /// </summary>
        private void ShowSymbol(SymbolBase symbol)
        {
            if (symbol == null || symbol == _symbol)
                return;

            _symbol = symbol;
            textblockSymbol.Text = symbol.Symbol;
            tickChart.ClearValues();
            tickChart.ValuesPrecision = (int)symbol.Precision;

            var ticks = TradeManager.Instance.TicksCache.GetTicks(symbol.Symbol);
            foreach (var tick in ticks)
            {
                tickChart.AddValue((double)tick.Bid, (double)tick.Ask);
            }
            if (ticks.Count > tickChart.MaxValuesCount)
            {
                tickChart.AdjustAxis();
            }
        }

        private void TradeManager_Tick(object sender, TickEventArgs e)
        {
            if (_symbol != null && e.Symbol == _symbol.Symbol)
            {
                tickChart.AddValue((double)e.Bid, (double)e.Ask);
            }
        }
    }
}
