/*
 * Holds the bindable state of one favourites entry: its symbol and latest bid, ask and quote time,
 * the trade volume, whether it is enabled, and the binary-option game and expiry. Every settable
 * property goes through SetValue, so bound views are told of a change only when the value actually
 * differs. The quote time has no setter and changes only together with the prices through
 * UpdatePrices.
 */
using System;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// A symbol on the favourites panel, with the volume and, for binary options, the game and
    /// the expiry period the user trades it with.
    /// </summary>
    public class FavoriteItem : ModelBase
    {
        private bool _isBO;
        private BinaryGameType _boGameType;
        /// <summary>
        /// The chosen expiry, in seconds.
        /// </summary>
        private long _periodSeconds;
        private long[] _allPeriodSeconds;
        private SymbolBase _symbolBase;
        private string _symbol;
        private decimal _bid;
        private decimal _ask;
        private DateTime _time;
        private decimal _volume;
        private bool _isEnabled;

        public bool IsBO
        {
            get { return _isBO; }
            set { SetValue(ref _isBO, value); }
        }
        public BinaryGameType BOGameType
        {
            get { return _boGameType; }
            set { SetValue(ref _boGameType, value); }
        }
        public long PeriodSeconds
        {
            get { return _periodSeconds; }
            set { SetValue(ref _periodSeconds, value); }
        }
        /// <summary>
        /// The expiry periods the server offers for this binary symbol.
        /// </summary>
        public long[] AllPeriodSeconds
        {
            get { return _allPeriodSeconds; }
            // Arrays are compared by reference. Assigning a new array with equal contents still
            // raises PropertyChanged, while changing elements of the stored array raises nothing.
            set { SetValue(ref _allPeriodSeconds, value); }
        }
        public SymbolBase SymbolBase
        {
            get { return _symbolBase; }
            set { SetValue(ref _symbolBase, value); }
        }
        public string Symbol
        {
            get { return _symbol; }
            set { SetValue(ref _symbol, value); }
        }
        public decimal Bid
        {
            get { return _bid; }
            set { SetValue(ref _bid, value); }
        }
        public decimal Ask
        {
            get { return _ask; }
            set { SetValue(ref _ask, value); }
        }
        public DateTime Time
        {
            // Read-only for bindings; the time moves only with a new quote.
            get { return _time; }
        }
        public decimal Volume
        {
            get { return _volume; }
            set { SetValue(ref _volume, value); }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetValue(ref _isEnabled, value); }
        }

        /// <summary>
        /// Each of the three values raises its own PropertyChanged, and only if it changed. "Time"
        /// is passed explicitly because CallerMemberName would otherwise supply "UpdatePrices".
        /// </summary>
        public void UpdatePrices(decimal bid, decimal ask, DateTime time)
        {
            Bid = bid;
            Ask = ask;
            SetValue(ref _time, time, "Time");
        }
    }
}
