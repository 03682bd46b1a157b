/*
 * Shows the trade manager's binary symbols in a data grid through a collection view that both
 * filters and sorts them by the symbol order saved in the view settings. When the settings report
 * a change to SymbolsOrder, the view is refreshed, so the filter and the comparer run again over
 * every symbol. Selection changes and the grid getting focus both raise SelectedSymbolChanged, and
 * double-clicking a row runs the NewOrder command.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Settings;

namespace DradaRex.Terminal.View
{
	public partial class BinarySymbolsView : UserControl
	{
		public event EventHandler<EventArgs> SelectedSymbolChanged;


		System.Windows.Data.ListCollectionView _collectionView;
		BinarySymbolsViewSettings _settings;


		public BinarySymbolsView()
		{
			InitializeComponent();

            // The view wraps the shared BinarySymbols collection, so symbols the trade manager
            // adds or removes show up in the grid without extra code.
            _collectionView = new System.Windows.Data.ListCollectionView(TradeManager.Instance.BinarySymbols);
			_collectionView.CustomSort = new SymbolsOrder();
			// Setting Filter runs it over the symbols already there, so it needs the settings.
			_settings = SettingsController.Instance.BinarySymbolsViewSettings;
			_collectionView.Filter = FilterSymbols;
			
			// A changed order only takes effect through this handler, because neither the filter
			// nor the comparer watches the collection itself.
			_settings.PropertyChanged += Settings_PropertyChanged;

			datagridSymbols.ItemsSource = _collectionView;
		}


		/// <summary>
		/// Setting this goes through the grid, so an actual change raises the grid's
		/// SelectionChanged and so SelectedSymbolChanged.
		/// </summary>
		public BinarySymbol SelectedSymbol
		{
			get
			{
				return datagridSymbols.SelectedItem as BinarySymbol;
			}
			set
			{
				datagridSymbols.SelectedItem = value;
			}
		}
		

		/// <summary>
		/// With an empty saved order every symbol passes; otherwise only symbols whose Symbol
		/// string is in the list are shown, so with the order [A, B] a symbol C is hidden.
		/// </summary>
		private bool FilterSymbols(object obj)
		{
			if (_settings.SymbolsOrder.Count > 0)
			{
				var symbol = (SymbolBase)obj;
				return _settings.SymbolsOrder.Contains(symbol.Symbol);
			}

			return true;
		}

		void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SymbolsOrder")
			{
				_collectionView.Refresh();
			}
		}
		
		

		private void datagridSymbolsRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Runs the command with no parameter and no target.
			TradeCommands.NewOrder.Execute(null, null);
		}

		// Colours the Bid and Ask cells by the symbol's Direction with the price brushes of the
		// Options window.
		private void datagridSymbols_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
		{
			if (e.PropertyName == "Bid" || e.PropertyName == "Ask")
			{
				e.Column.CellStyle = (Style)Resources["datagridSymbolsPriceCellStyle"];
			}
		}

		/// <summary>
		/// Raising the event on focus as well lets listeners react when the user returns to the
		/// grid without changing the selection.
		/// </summary>
		private void datagridSymbols_GotFocus(object sender, RoutedEventArgs e)
		{
			if (SelectedSymbolChanged != null)
			{
				SelectedSymbolChanged(this, new EventArgs());
			}
		}

		private void datagridSymbols_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (SelectedSymbolChanged != null)
			{
				SelectedSymbolChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Moves focus to the grid, which in turn raises SelectedSymbolChanged through the GotFocus
		/// handler.
		/// </summary>
		private void datagridSymbols_MouseButtonDown(object sender, MouseButtonEventArgs e)
		{
			datagridSymbols.Focus();
		}



        class SymbolsOrder : IComparer
        {
			ObservableCollection<string> _symbolsOrder = SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder;
            /// <summary>
            /// With a saved order, symbols compare by their position in it: for the order [B, A], B
            /// has index 0 and A has 1, so B comes first.
            /// </summary>
            public int Compare(object x, object y)
            {
                if (_symbolsOrder.Count > 0)
                {
                    string sx = (x as SymbolBase).Symbol;
                    string sy = (y as SymbolBase).Symbol;
                    return _symbolsOrder.IndexOf(sx).CompareTo(_symbolsOrder.IndexOf(sy));
                }

                // With no saved order the server's order is kept, which the move commands assume.
                return TradeManager.Instance.BinarySymbols.IndexOf((BinarySymbol)x).CompareTo(TradeManager.Instance.BinarySymbols.IndexOf((BinarySymbol)y));
            }
        }
    }
}
