/*
 * Carries one sub account change: the account id, whether it is enabled, and a single decimal
 * share. All three are set once in the constructor and read-only afterwards.
 */
namespace DradaRex.Core
{
    /// <summary>
    /// Represents a MAT sub account update information.
    /// </summary>
    public class MatSubAccountUpdateInfo
    {
        private long _accountId;
        private bool _enabled;
        private decimal _percentOrLots;

        public MatSubAccountUpdateInfo(long accountId, bool enabled, decimal percentOrLots)
        {
            _accountId = accountId;
            _enabled = enabled;
            _percentOrLots = percentOrLots;
        }

        public long AccountId
        {
            get { return _accountId; }
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        /// <summary>
        /// One decimal covers either reading of the name. Nothing here records which one applies.
        /// </summary>
        public decimal PercentOrLots
        {
            get { return _percentOrLots; }
        }
    }
}
