/*
 * Callback for an order book request, receiving the items and error details.
 */
using DradaRex.Core;

namespace DradaRex.Terminal
{
    internal delegate void ResponseOrderBookHandler(OrderBookItem[] items, ErrorEventArgs e);
}
