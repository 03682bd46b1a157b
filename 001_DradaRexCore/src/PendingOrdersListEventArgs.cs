/*
 * Carries the list of pending orders returned for one request; the array is kept and returned
 * exactly as given.
 */
namespace DradaRex.Core
{
    public class PendingOrdersListEventArgs : ResponseEventArgs
    {
        private readonly PendingOrderInfo[] _pendingOrders;

        public PendingOrdersListEventArgs(long requestId, PendingOrderInfo[] pendingOrders)
            : base(requestId)
        {
            _pendingOrders = pendingOrders;
        }

        public PendingOrderInfo[] PendingOrders { get { return _pendingOrders; } }
    }
}
