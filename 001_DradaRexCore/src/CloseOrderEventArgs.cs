/*
 * Reports a close-order reply for a request, either as a position with its CloseOrderResult or as
 * a dealer request id.
 */
namespace DradaRex.Core
{
    public class CloseOrderEventArgs : ResponseEventArgs
    {
        private readonly PositionInfo _position;
        private readonly CloseOrderResult _closeOrderResult;
        private readonly long _dealerRequestId;

        public CloseOrderEventArgs(long requestId, PositionInfo position, CloseOrderResult closeOrderResult)
            : base(requestId)
        {
            _position = position;
            _closeOrderResult = closeOrderResult;
        }

        /// <summary>
        /// This form leaves CloseOrderResult at its default, which is Error because Error is 0. The
        /// first form leaves DealerRequestId at 0.
        /// </summary>
        public CloseOrderEventArgs(long requestId, long dealerRequestId)
            : base(requestId)
        {
            _position = null;
            _dealerRequestId = dealerRequestId;
        }

        public PositionInfo Position { get { return _position; } }
        public CloseOrderResult CloseOrderResult { get { return _closeOrderResult; } }
        public long DealerRequestId { get { return _dealerRequestId; } }
    }
}
