/*
 * Holds a read-only snapshot of one trading account. The constructor copies every argument into a
 * private field and each property only returns that field, so a changed account needs a new
 * instance. Nothing here checks or recomputes values: equity, margin, free margin and margin level
 * are stored as given and are not derived from balance or credit. MatMasterAccountInfo builds on
 * this type through the same constructor.
 */
namespace DradaRex.Core
{
    /// <summary>
    /// Represents a trad account information.
    /// </summary>
    public class AccountInfo
    {
        /// <summary>
        /// Account identifier as passed in. MatMasterAccountInfo forwards its own id through the
        /// base constructor.
        /// </summary>
        private long _id;
        private bool _isdemo;
        private bool _enabled;
        private bool _readOnly;
        private bool _enableTrailingStops;
        private bool _enableExpirationPendingOrders;
        /// <summary>
        /// Kept as int even though the constructor takes a long. See the cast in the constructor.
        /// </summary>
        private int _currencyPrecision;
        private string _currency;
        private string _description;
        /// <summary>
        /// Stored exactly as given. No format is checked and null stays null.
        /// </summary>
        private string _paymentaddress;
        private decimal _leverage;
        private decimal _balance;
        private decimal _credit;
        private decimal _equity;
        private decimal _margin;
        private decimal _freemargin;
        private decimal _marginlevel;
        /// <summary>
        /// Share value as passed in. MatMasterAccountInfo always supplies zero here, so a master
        /// account reports zero.
        /// </summary>
        private decimal _subaccountPercentOrLots;

        /// <summary>
        /// Takes currency precision as a long but stores it as an int. No argument is checked, so
        /// null strings and negative amounts are kept unchanged.
        /// </summary>
        public AccountInfo(
            long id,
            bool isdemo,
            bool enabled,
            bool readOnly,
            bool enableTrailingStops,
            bool enableExpirationPendingOrders,
            long currencyPrecision,
            string currency,
            string description,
            string paymentaddress,
            decimal leverage,
            decimal balance,
            decimal credit,
            decimal equity,
            decimal margin,
            decimal freemargin,
            decimal marginlevel,
            decimal subaccountPercentOrLots
            )
        {
            this._id = id;
            this._isdemo = isdemo;
            this._enabled = enabled;
            this._readOnly = readOnly;
            this._enableTrailingStops = enableTrailingStops;
            this._enableExpirationPendingOrders = enableExpirationPendingOrders;
            this._currency = currency;
            // Narrows the long to int. Outside a checked context, a value beyond int range wraps
            // instead of throwing, so 4294967298 would be stored as 2.
            this._currencyPrecision = (int) currencyPrecision;
            this._description = description;
            this._paymentaddress = paymentaddress;
            this._leverage = leverage;
            this._balance = balance;
            this._credit = credit;
            this._equity = equity;
            this._margin = margin;
            this._freemargin = freemargin;
            this._marginlevel = marginlevel;
            this._subaccountPercentOrLots = subaccountPercentOrLots;
        }

        public long Id
        {
            get { return this._id; }
        }

        public bool IsDemo
        {
            get { return this._isdemo; }
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        public bool ReadOnly
        {
            get { return this._readOnly; }
        }

        public bool EnableTrailingStops
        {
            get { return this._enableTrailingStops; }
        }

        public bool EnableExpirationPendingOrders
        {
            get { return this._enableExpirationPendingOrders; }
        }

        public int CurrencyPrecision
        {
            get { return this._currencyPrecision; }
        }

        public string Currency
        {
            get { return this._currency; }
        }

        public string Description
        {
            get { return this._description; }
        }

        public string PaymentAddress
        {
            get { return this._paymentaddress; }
        }

        /// <summary>
        /// Decimal as supplied. The class never uses it in any calculation.
        /// </summary>
        public decimal Leverage
        {
            get { return this._leverage; }
        }

        public decimal Balance
        {
            get { return this._balance; }
        }

        public decimal Credit
        {
            get { return this._credit; }
        }

        public decimal Equity
        {
            get { return this._equity; }
        }

        public decimal Margin
        {
            get { return this._margin; }
        }

        public decimal FreeMargin
        {
            get { return this._freemargin; }
        }

        /// <summary>
        /// Returned as supplied. It is not computed from equity and margin here, so it can disagree
        /// with them if the caller passes inconsistent values.
        /// </summary>
        public decimal MarginLevel
        {
            get { return this._marginlevel; }
        }

        public decimal SubAccountPercentOrLots
        {
            get { return this._subaccountPercentOrLots; }
        }

    }
}
