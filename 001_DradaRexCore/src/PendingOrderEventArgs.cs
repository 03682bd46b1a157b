/*
 * Reports a pending-order reply as either the order's details or a dealer request id.
 */
namespace DradaRex.Core
{
    public class PendingOrderEventArgs : ResponseEventArgs
    {
        private readonly PendingOrderInfo _pendingOrder;
        private readonly long _dealerRequestId;

        /// <summary>
        /// DealerRequestId keeps its field default of 0 here, while the other constructor sets
        /// PendingOrder to null.
        /// </summary>
        public PendingOrderEventArgs(long requestId, PendingOrderInfo pendingOrder) : base(requestId)
        {
            _pendingOrder = pendingOrder;
        }

        public PendingOrderEventArgs(long requestId, long dealerRequestId) : base(requestId)
        {
            _pendingOrder = null;
            _dealerRequestId = dealerRequestId;
        }

        public PendingOrderInfo PendingOrder { get { return _pendingOrder; } }
        public long DealerRequestId { get { return _dealerRequestId; } }
    }
}
