/*
 * Holds a snapshot of one trade position: its account, command, symbol, open time and price,
 * protective levels, volume, running profit, swap, commission and comment. The constructor copies
 * fourteen arguments unchanged, and the properties only read them back. An updated position
 * therefore arrives as a new instance, which is what OperationUpdateOrderInfo carries.
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a trade position information.
    /// </summary>
    public class PositionInfo
    {
        private long _id;
        /// <summary>
        /// Ties the position to an account; PendingOrderInfo has no such field.
        /// </summary>
        private long _accountId;
        private TradeCommand _command;
        private string _symbol;
        private DateTime _openTime;
        private decimal _openPrice;
        private decimal _stopLoss;
        private decimal _takeProfit;
        /// <summary>
        /// Stored as given next to the stop loss and take profit. No relation among the three is
        /// enforced.
        /// </summary>
        private decimal _trailingStop;
        private decimal _volume;
        /// <summary>
        /// Stored as supplied and not recomputed from prices and volume. Swap and commission are
        /// kept apart from it.
        /// </summary>
        private decimal _profit;
        private decimal _swap;
        private decimal _commission;
        /// <summary>
        /// Kept as passed, so it may be null or empty.
        /// </summary>
        private string _comment;

        public long Id
        {
            get { return this._id; }
        }

        public long AccountId
        {
            get { return this._accountId; }
        }

        public TradeCommand Command
        {
            get { return this._command; }
        }

        public string Symbol
        {
            get { return this._symbol; }
        }

        public DateTime OpenTime
        {
            get { return this._openTime; }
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

        public decimal Volume
        {
            get { return this._volume; }
        }

        public decimal Profit
        {
            get { return this._profit; }
        }

        public decimal Swap
        {
            get { return this._swap; }
        }

        public decimal Commission
        {
            get { return _commission; }
        }

        public string Comment
        {
            get { return this._comment; }
        }

        /// <summary>
        /// No argument is validated, so a null symbol or a zero volume is kept as is.
        /// </summary>
        public PositionInfo(
            long id,
            long accountId,
            TradeCommand command,
            string symbol,
            DateTime openTime,
            decimal openPrice,
            decimal stopLoss,
            decimal takeProfit,
            decimal trailingStop,
            decimal volume,
            decimal profit,
            decimal swap,
            decimal commission,
            string comment
            )
        {
            this._id = id;
            this._accountId = accountId;
            this._command = command;
            this._symbol = symbol;
            this._openTime = openTime;
            this._openPrice = openPrice;
            this._stopLoss = stopLoss;
            this._takeProfit = takeProfit;
            this._trailingStop = trailingStop;
            this._volume = volume;
            this._profit = profit;
            this._swap = swap;
            this._commission = commission;
            this._comment = comment;
        }
    }
}
