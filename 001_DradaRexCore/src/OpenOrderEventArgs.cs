/*
 * Reports an open-order reply as either the opened position or a dealer request id, never both.
 */
namespace DradaRex.Core
{
    public class OpenOrderEventArgs : ResponseEventArgs
    {
        private readonly PositionInfo _position;
        private readonly long _dealerRequestId;

        public OpenOrderEventArgs(long requestId, PositionInfo position) : base(requestId)
        {
            _position = position;
            _dealerRequestId = 0;
        }

        /// <summary>
        /// Callers can tell the two forms apart: this one leaves Position null, and the other sets
        /// DealerRequestId to 0.
        /// </summary>
        public OpenOrderEventArgs(long requestId, long dealerRequestId) : base(requestId)
        {
            _position = null;
            _dealerRequestId = dealerRequestId;
        }

        public PositionInfo Position { get { return _position; } }
        public long DealerRequestId { get { return _dealerRequestId; } }
    }
}
