/*
 * Holds one trade account's state for display and raises a change notification for each property
 * that changes. An instance is filled either by the constructor from an AccountInfo or later by
 * Update, which applies only info whose Id matches the bound account and notifies only for fields
 * whose value differs. Clear resets every field, notifies for all of them and puts Id back to -1,
 * so the next Update binds the object to whichever account arrives. The currency symbol and number
 * format are derived from Currency and CurrencyPrecision. TotalProfit is computed on read, so
 * changes to equity, balance or credit also notify it.
 */
using System;
using System.Collections.Generic;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// Represents trade account.
    /// </summary>
    public class Account : ModelBase
    {
        /// <summary>
        /// -1 means the object is not bound to any account; Update adopts the incoming Id while
        /// this is negative.
        /// </summary>
        private long _id = -1;
        private bool _isdemo;
        private bool _enabled;
        private bool _readOnly;
        private bool _enableTrailingStops;
        private bool _enableExpirationPendingOrders;
        private int _currencyPrecision;
        private string _currency;
        /// <summary>
        /// "$" when the currency is USD in any letter case, otherwise empty.
        /// </summary>
        private string _currencyChar;
        /// <summary>
        /// A .NET numeric format built as "N" plus the precision, e.g. precision 2 gives "N2",
        /// which prints 1234.5 with two decimals and the current culture's group separator.
        /// </summary>
        private string _currencyFormat;
        private string _description;
        private string _paymentaddress;
        private decimal _leverage;
        private decimal _balance;
        private decimal _credit;
        private decimal _equity;
        private decimal _margin;
        private decimal _freemargin;
        private decimal _marginlevel;



        /// <summary>
        /// Creates new instance of the Account class.
        /// </summary>
        public Account()
        {
            // Only the symbol is set here; _currencyFormat stays null, so the first Update sees a
            // format mismatch even for precision 0 and sets it.
            _currencyChar = string.Empty;
        }
        /// <summary>
        /// Creates new instance of the Account class with specified parameters.
        /// </summary>
        /// <param name="accountInfo">Account information.</param>
        public Account(AccountInfo accountInfo)
        {
            // The constructor copies every field but raises no notifications; Id is bound at once,
            // so later Updates for another Id are ignored.
            _id = accountInfo.Id;
            _isdemo = accountInfo.IsDemo;
            _enabled = accountInfo.Enabled;
            _readOnly = accountInfo.ReadOnly;
            _enableTrailingStops = accountInfo.EnableTrailingStops;
            _enableExpirationPendingOrders = accountInfo.EnableExpirationPendingOrders;
            _currencyPrecision = accountInfo.CurrencyPrecision;
            _currency = accountInfo.Currency;
            _description = accountInfo.Description;
            _paymentaddress = accountInfo.PaymentAddress;
            _leverage = accountInfo.Leverage;
            _balance = accountInfo.Balance;
            _credit = accountInfo.Credit;
            _equity = accountInfo.Equity;
            _margin = accountInfo.Margin;
            _freemargin = accountInfo.FreeMargin;
            _marginlevel = accountInfo.MarginLevel;

            _currencyChar = string.Empty;
            // E.g. CurrencyPrecision 3 gives "N3".
            _currencyFormat = "N" + accountInfo.CurrencyPrecision.ToString();
            // Currency must be non-null here, since ToUpper is called on it; "usd" and "Usd" also
            // get "$".
            if (_currency.ToUpper() == "USD")
            {
                _currencyChar = "$";
            }
        }



        /// <summary>
        /// Account ID.
        /// </summary>
        public long Id
        {
            get { return _id; }
        }
        /// <summary>
        /// Indicates if this is demo account.
        /// </summary>
        public bool IsDemo
        {
            get { return _isdemo; }
        }
        /// <summary>
        /// Indicates if this account is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
        }
        /// <summary>
        /// Indicates if this account is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
        }
        /// <summary>
        /// Indicates if this account enabled trailing stops.
        /// </summary>
        public bool EnableTrailingStops
        {
            get { return _enableTrailingStops; }
        }
        /// <summary>
        /// Indicates if this account enabled pending orders expiration.
        /// </summary>
        public bool EnableExpirationPendingOrders
        {
            get { return _enableExpirationPendingOrders; }
        }
        /// <summary>
        /// Account currency decimal places.
        /// </summary>
        public int CurrencyPrecision
        {
            get { return _currencyPrecision; }
        }
        /// <summary>
        /// Account currency.
        /// </summary>
        public string Currency
        {
            get { return _currency; }
        }
        /// <summary>
        /// Currency symbol for price formating.
        /// </summary>
        public string CurrencyChar
        {
            get { return _currencyChar; }
        }
        /// <summary>
        /// Currency format string.
        /// </summary>
        public string CurrencyFormat
        {
            get { return _currencyFormat; }
        }
        /// <summary>
        /// Account description.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        /// <summary>
        /// Payment details.
        /// </summary>
        public string PaymentAddress
        {
            get { return _paymentaddress; }
        }
        /// <summary>
        /// Leverage.
        /// </summary>
        public decimal Leverage
        {
            get { return _leverage; }
        }
        /// <summary>
        /// Balance.
        /// </summary>
        public decimal Balance
        {
            get { return _balance; }
        }
        /// <summary>
        /// Credit.
        /// </summary>
        public decimal Credit
        {
            get { return _credit; }
        }
        /// <summary>
        /// Equity.
        /// </summary>
        public decimal Equity
        {
            get { return _equity; }
        }
        /// <summary>
        /// Margin.
        /// </summary>
        public decimal Margin
        {
            get { return _margin; }
        }
        /// <summary>
        /// Free margin.
        /// </summary>
        public decimal FreeMargin
        {
            get { return _freemargin; }
        }
        /// <summary>
        /// Margin level.
        /// </summary>
        public decimal MarginLevel
        {
            get { return _marginlevel; }
        }
        /// <summary>
        /// Total profit.
        /// </summary>
        public decimal TotalProfit
        {
            // Not stored, so Update notifies it whenever Balance, Credit or Equity change; e.g.
            // equity 1050, balance 1000 and credit 20 give 30.
            get { return _equity - _balance - _credit; }
        }
        /// <summary>
        /// Wallets of this account. No server response carries them, so this stays null.
        /// </summary>
        public IEnumerable<WalletInfo> Wallets
        {
            get;
        }



        /// <summary>
        /// Clears this account information.
        /// </summary>
        public void Clear()
        {
            // Resets to an unbound, read-only demo state; IsDemo and ReadOnly become true, not
            // false.
            _id = -1;
            _isdemo = true;
            _enabled = false;
            _readOnly = true;
            _enableTrailingStops = false;
            _enableExpirationPendingOrders = false;
            _currencyPrecision = 0;
            _currency = null;
            _description = null;
            _paymentaddress = null;
            _leverage = 0M;
            _balance = 0M;
            _credit = 0M;
            _equity = 0M;
            _margin = 0M;
            _freemargin = 0M;
            _marginlevel = 0M;

            _currencyChar = string.Empty;
            // Plain "N" uses the culture's default number of decimals; the next Update sets the
            // format from its precision, even a precision of 0.
            _currencyFormat = "N";

            // Every property is notified without comparing old and new values, including ones
            // whose value did not change.
            OnPropertyChanged("Id");
            OnPropertyChanged("IsDemo");
            OnPropertyChanged("Enabled");
            OnPropertyChanged("ReadOnly");
            OnPropertyChanged("EnableTrailingStops");
            OnPropertyChanged("EnableExpirationPendingOrders");
            OnPropertyChanged("CurrencyPrecision");
            OnPropertyChanged("Currency");
            OnPropertyChanged("CurrencyChar");
            OnPropertyChanged("CurrencyFormat");
            OnPropertyChanged("Description");
            OnPropertyChanged("PaymentAddress");
            OnPropertyChanged("Leverage");
            OnPropertyChanged("Balance");
            OnPropertyChanged("Credit");
            OnPropertyChanged("Equity");
            OnPropertyChanged("Margin");
            OnPropertyChanged("FreeMargin");
            OnPropertyChanged("MarginLevel");
            OnPropertyChanged("TotalProfit");
        }

        /// <summary>
        /// Updates this account by adjusting specified parameters.
        /// </summary>
        /// <param name="accountInfo">Account information.</param>
        public virtual void Update(AccountInfo accountInfo)
        {
            // The first update after construction with no info or after Clear binds this object to
            // the incoming account.
            if (_id < 0)
            {
                // Only reached while unbound, so this is the single point where Update changes the
                // Id.
                _id = accountInfo.Id;
                OnPropertyChanged("Id");
            }

            // Info for any other account is dropped silently; to switch accounts the object must
            // be cleared first.
            if (accountInfo.Id == _id)
            {
                // Each field below follows the same pattern: compare, assign, then notify, so
                // listeners see no event for values the server repeats.
                if (accountInfo.Enabled != _enabled)
                {
                    _enabled = accountInfo.Enabled;
                    OnPropertyChanged("Enabled");
                }
                if (accountInfo.IsDemo != _isdemo)
                {
                    _isdemo = accountInfo.IsDemo;
                    OnPropertyChanged("IsDemo");
                }
                if (accountInfo.ReadOnly != _readOnly)
                {
                    _readOnly = accountInfo.ReadOnly;
                    OnPropertyChanged("ReadOnly");
                }
                if (accountInfo.EnableTrailingStops != _enableTrailingStops)
                {
                    _enableTrailingStops = accountInfo.EnableTrailingStops;
                    OnPropertyChanged("EnableTrailingStops");
                }
                if (accountInfo.EnableExpirationPendingOrders != _enableExpirationPendingOrders)
                {
                    _enableExpirationPendingOrders = accountInfo.EnableExpirationPendingOrders;
                    OnPropertyChanged("EnableExpirationPendingOrders");
                }
                // Ordinary string equality; a change from one null to another null raises nothing.
                if (accountInfo.Currency != _currency)
                {
                    _currency = accountInfo.Currency;
                    OnPropertyChanged("Currency");

                    _currencyChar = string.Empty;
                    // The new currency must be non-null, since ToUpper is called on it; the symbol
                    // is recomputed only when the currency changes.
                    if (accountInfo.Currency.ToUpper() == "USD")
                    {
                        _currencyChar = "$";
                    }
                    OnPropertyChanged("CurrencyChar");
                }
                // The format is compared too: after Clear or the default constructor it is "N" or
                // null while the precision is 0.
                if (accountInfo.CurrencyPrecision != _currencyPrecision || _currencyFormat != "N" + accountInfo.CurrencyPrecision.ToString())
                {
                    // E.g. after Clear the precision is 0 and the format "N"; incoming precision 0
                    // gives "N0", which differs from "N", so both are set and notified.
                    _currencyPrecision = accountInfo.CurrencyPrecision;
                    _currencyFormat = "N" + accountInfo.CurrencyPrecision.ToString();

                    OnPropertyChanged("CurrencyPrecision");
                    OnPropertyChanged("CurrencyFormat");
                }
                if (accountInfo.Description != _description)
                {
                    _description = accountInfo.Description;
                    OnPropertyChanged("Description");
                }
                if (accountInfo.PaymentAddress != _paymentaddress)
                {
                    _paymentaddress = accountInfo.PaymentAddress;
                    OnPropertyChanged("PaymentAddress");
                }
                if (accountInfo.Leverage != _leverage)
                {
                    _leverage = accountInfo.Leverage;
                    OnPropertyChanged("Leverage");
                }
                // Balance, Credit and Equity each notify TotalProfit, so one update can raise it
                // up to three times.
                if (accountInfo.Balance != _balance)
                {
                    _balance = accountInfo.Balance;
                    OnPropertyChanged("Balance");
                    OnPropertyChanged("TotalProfit");
                }
                if (accountInfo.Credit != _credit)
                {
                    _credit = accountInfo.Credit;
                    OnPropertyChanged("Credit");
                    OnPropertyChanged("TotalProfit");
                }
                if (accountInfo.Equity != _equity)
                {
                    _equity = accountInfo.Equity;
                    OnPropertyChanged("Equity");
                    OnPropertyChanged("TotalProfit");
                }
                if (accountInfo.Margin != _margin)
                {
                    _margin = accountInfo.Margin;
                    OnPropertyChanged("Margin");
                }
                if (accountInfo.FreeMargin != _freemargin)
                {
                    _freemargin = accountInfo.FreeMargin;
                    OnPropertyChanged("FreeMargin");
                }
                if (accountInfo.MarginLevel != _marginlevel)
                {
                    _marginlevel = accountInfo.MarginLevel;
                    OnPropertyChanged("MarginLevel");
                }
            }
        }
    }
}
