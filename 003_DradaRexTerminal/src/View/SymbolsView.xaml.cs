/*
 * Lists TradeManager's symbols in a grid. When the saved SymbolsOrder setting has entries, only
 * those symbols are shown, in that order; otherwise all symbols are shown in the order of
 * TradeManager.Symbols. The view refreshes when the settings report a SymbolsOrder change. It
 * raises SelectedSymbolChanged when the grid gains focus or its selection changes, runs NewOrder
 * on a row double-click, and starts a move drag of the pressed symbol on a left-button press.
 */
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Settings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DradaRex.Terminal.View
{
    public partial class SymbolsView : UserControl
    {
        public event EventHandler<EventArgs> SelectedSymbolChanged;

        private ListCollectionView _collectionView;
        private SymbolsViewSettings _settings;

        public SymbolsView()
        {
            InitializeComponent();

            _collectionView = new ListCollectionView(TradeManager.Instance.Symbols);            
            // Setting CustomSort replaces any SortDescriptions; ordering comes only from the
            // SymbolsOrder comparer.
            _collectionView.CustomSort = new SymbolsOrder();
            // Setting Filter runs it over the symbols already there, so it needs the settings.
            _settings = SettingsController.Instance.SymbolsViewSettings;
            _collectionView.Filter = FilterSymbols;
            _settings.PropertyChanged += Settings_PropertyChanged;            
            datagridSymbols.ItemsSource = _collectionView;            
        }

        public Symbol SelectedSymbol
        {
            get { return datagridSymbols.SelectedItem as Symbol; }
            set { datagridSymbols.SelectedItem = value; }
        }

        private bool FilterSymbols(object obj)
        {
            // An empty list lets every symbol through; otherwise only listed symbols are shown.
            // For example, with the order [A, B], symbol C is hidden.
            if (_settings.SymbolsOrder.Count > 0)
            {
                SymbolBase item = (SymbolBase)obj;
                return (_settings.SymbolsOrder.Contains(item.Symbol));                
            }

            return true;
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SymbolsOrder")
            {
                // Refresh runs both the filter and the comparer again over all symbols.
                _collectionView.Refresh();
            }
        }

        private void datagridSymbolsRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Runs NewOrder with no parameter and a null target, so WPF routes it from the element
            // that has keyboard focus.
            TradeCommands.NewOrder.Execute(null, null);
        }        

        /// <summary>
        /// Colours the Bid and Ask cells by the symbol's Direction with the price brushes of the
        /// Options window.
        /// </summary>
        private void datagridSymbols_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName == "Bid" || e.PropertyName == "Ask")
                e.Column.CellStyle = (Style)Resources["datagridSymbolsPriceCellStyle"];
        }

        private void datagridSymbols_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus bubbles up from cells, so this fires on clicks that keep the same selection
            // too; listeners read SelectedSymbol themselves.
            if (SelectedSymbolChanged != null)
                SelectedSymbolChanged(this, EventArgs.Empty);
        }

        private void datagridSymbols_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedSymbolChanged != null)
                SelectedSymbolChanged(this, EventArgs.Empty);
        }

        private void datagridSymbols_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // When focus comes from elsewhere, this also raises SelectedSymbolChanged through
            // datagridSymbols_GotFocus.
            datagridSymbols.Focus();
        }

        private void datagridSymbols_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {                        
            DataGridRow row = Utils.FindVisualParent<DataGridRow>(e.OriginalSource as DependencyObject);

            // A press that resolves to no row neither selects nor starts a drag.
            if (row == null) return;

            Symbol symbol = datagridSymbols.ItemContainerGenerator.ItemFromContainer(row) as Symbol;

            if (symbol != null)
            {                
                // The row is selected by hand because DoDragDrop blocks until the drag ends.
                datagridSymbols.SelectedItem = symbol;
                DataObject dataObject = new DataObject(symbol);
                // The Symbol itself is the drag data, and only Move is offered to a drop target.
                DragDrop.DoDragDrop(datagridSymbols, dataObject, DragDropEffects.Move);
            }
        }

        private class SymbolsOrder : IComparer
        {
            /// <summary>
            /// The list instance is read once, when the comparer is created.
            /// </summary>
            private System.Collections.ObjectModel.ObservableCollection<string> _symbolsOrder = SettingsController.Instance.SymbolsViewSettings.SymbolsOrder;

            public int Compare(object x, object y)
            {
                if (_symbolsOrder.Count > 0)
                {
                    string x1 = (x as SymbolBase).Symbol;
                    string y1 = (y as SymbolBase).Symbol;

                    // Sorts by position in the saved list. With [A, B], A (index 0) sorts before B
                    // (index 1). An unlisted symbol gets -1, but the filter hides it.
                    return _symbolsOrder.IndexOf(x1).CompareTo(_symbolsOrder.IndexOf(y1));
                }
                else
                {
                    // With no saved order the server's order is kept, which the move commands
                    // assume; the filter lets all symbols through in that case.
                    return TradeManager.Instance.Symbols.IndexOf((Symbol)x).CompareTo(TradeManager.Instance.Symbols.IndexOf((Symbol)y));
                }
            }
        }
    }
}
