/*
 * Holds the order book entries for one symbol in an observable collection, so anything bound to
 * Items sees each change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    public class OrderBook : ModelBase
    {
        private readonly string _symbol;
        private readonly ObservableCollection<OrderBookItem> _items;

        public OrderBook(string symbol, OrderBookItem[] items)
        {
            _symbol = symbol;
            _items = new ObservableCollection<OrderBookItem>(items);
        }

        public string Symbol
        {
            get { return _symbol; }
        }

        public ObservableCollection<OrderBookItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Replaces the whole book: clearing first means no old entry survives, and listeners see
        /// the collection empty before the new items arrive.
        /// </summary>
        public void UpdateBookItems(OrderBookItem[] items)
        {
            _items.Clear();
            Utils.AddRange(_items, items);
        }
        
    }
}
