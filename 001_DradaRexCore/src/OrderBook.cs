/*
 * Pairs a symbol with an array of order book entries, set once in the constructor and read back
 * through getters.
 */
namespace DradaRex.Core
{
    public class OrderBook
    {
        private readonly string _symbol;
        private readonly OrderBookItem[] _items;

        public OrderBook(string symbol, OrderBookItem[] items)
        {
            _symbol = symbol;
            // Stores the caller's array reference, not a copy.
            _items = items;
        }

        public string Symbol
        {
            get
            {
                return _symbol;
            }
        }

        public OrderBookItem[] Items
        {
            get
            {
                return _items;
            }
        }
    }
}
