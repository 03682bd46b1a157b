/*
 * Carries the price bars returned for one history request; the array is kept as given.
 */
namespace DradaRex.Core
{
    public class QuotationHistoryEventArgs : ResponseEventArgs
    {
        private readonly QuotationInfo[] _quotations;

        public QuotationHistoryEventArgs(long requestId, QuotationInfo[] quotations)
            : base(requestId)
        {
            _quotations = quotations;
        }

        public QuotationInfo[] Quotations { get { return _quotations; } }
    }
}
