/*
 * Holds a pending order's id, command, symbol, volume, trigger price, stop loss, take profit,
 * trailing stop and optional expiration. All are set once by the constructor and never checked.
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a trade pending order information.
    /// </summary>
    public class PendingOrderInfo
    {
        private long _id;
        private TradeCommand _command;
        private string _symbol;
        private decimal _volume;
        private decimal _openPrice;
        /// <summary>
        /// Plain decimal, so "no stop" can only be a value the caller picks. This class gives zero
        /// no special meaning.
        /// </summary>
        private decimal _stopLoss;
        private decimal _takeProfit;
        private decimal _trailingStop;
        /// <summary>
        /// Nullable; null means no expiration was given, unlike the price levels, which always hold
        /// a value.
        /// </summary>
        private DateTime? _expiration;

        /// <summary>
        /// Assignments run in a different order from the parameters, with volume last. Each is an
        /// independent field copy, so the order has no effect.
        /// </summary>
        public PendingOrderInfo(long id, TradeCommand command, string symbol, decimal volume, decimal openPrice, decimal stopLoss, decimal takeProfit, decimal trailingStop, DateTime? expiration)
        {
            this._id = id;
            this._command = command;
            this._symbol = symbol;
            this._openPrice = openPrice;
            this._stopLoss = stopLoss;
            this._takeProfit = takeProfit;
            this._trailingStop = trailingStop;
            this._expiration = expiration;
            this._volume = volume;
        }

        public long Id
        {
            get { return this._id; }
        }

        public TradeCommand Command
        {
            get { return this._command; }
        }

        public string Symbol
        {
            get { return this._symbol; }
        }

        public decimal Volume
        {
            get { return this._volume; }
        }

        public decimal OpenPrice
        {
            get { return this._openPrice; }
        }

        public decimal StopLoss
        {
            get { return this._stopLoss; }
        }

        public decimal TakeProfit
        {
            get { return this._takeProfit; }
        }

        public decimal TrailingStop
        {
            get { return this._trailingStop; }
        }

        public DateTime? Expiration
        {
            get { return this._expiration; }
        }
    }
}
