/*
 * Carries order book entries as event data, passing the request id on to the ResponseEventArgs
 * base constructor.
 */
namespace DradaRex.Core
{
    public class OrderBookEventArgs : ResponseEventArgs
    {
        private readonly OrderBookItem[] _items;

        public OrderBookEventArgs(long requestId, OrderBookItem[] items)
            : base(requestId)
        {
            _items = items;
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
