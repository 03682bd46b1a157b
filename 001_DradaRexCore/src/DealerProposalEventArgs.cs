/*
 * Carries a dealer bid and ask for a request, tied to a dealer request id. The prices are stored
 * as passed, without the five-place rounding that TickEventArgs applies.
 */
namespace DradaRex.Core
{
    public class DealerProposalEventArgs : ResponseEventArgs
    {
        private readonly long _dealerRequestId;
        private readonly decimal _bid;
        private readonly decimal _ask;

        public DealerProposalEventArgs(long requestId, long dealerRequestId, decimal bid, decimal ask)
            : base(requestId)
        {
            _dealerRequestId = dealerRequestId;
            _bid = bid;
            _ask = ask;
        }

        public long DealerRequestId { get { return _dealerRequestId; } }
        public decimal Bid { get { return _bid; } }
        public decimal Ask { get { return _ask; } }
    }
}
