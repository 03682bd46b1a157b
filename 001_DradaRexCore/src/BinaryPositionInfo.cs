/*
 * Holds an immutable record of one binary option position: its command, symbol, open and close
 * times and prices, volume, payout, expiry, percentages, status, manual-close settings, range
 * bounds and a server time offset. The constructor copies all nineteen arguments unchanged into
 * fields, and the properties only read them back. No time is shifted by the server offset in this
 * class; the offset is simply stored beside the times.
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a binary option information.
    /// </summary>
    public class BinaryPositionInfo
    {
        private long _id;
        private TradeCommand _command;
        private string _symbol;
        private DateTime _openTime;
        private decimal _openPrice;
        /// <summary>
        /// Non-nullable, so a position that is still open must still be given some close time by
        /// whoever builds it.
        /// </summary>
        private DateTime _closeTime;
        private decimal _closePrice;
        private decimal _volume;
        /// <summary>
        /// Stored as supplied. It is not computed from volume and the profit percentage here.
        /// </summary>
        private decimal _payout;
        private DateTime _expiryTime;
        private decimal _profitPercent;
        private decimal _lossPercent;
        private BinaryPositionStatus _status;
        /// <summary>
        /// Kept next to the commission percent that goes with manual closing. The two are not
        /// checked against each other.
        /// </summary>
        private BinaryPositionManualCloseMode _manualCloseMode;
        private decimal _manualCloseCommissionPercent;
        /// <summary>
        /// A count of seconds held as a long, unlike the server offset, which is a TimeSpan.
        /// </summary>
        private long _freezeTimeSeconds;
        /// <summary>
        /// Range bounds are stored as given. Nothing enforces min ≤ max or ties them to the
        /// expiration's range settings.
        /// </summary>
        private decimal _rangePriceMin;
        private decimal _rangePriceMax;
        /// <summary>
        /// Offset between server and local clocks, as supplied. OpenTime, CloseTime and ExpiryTime
        /// are returned without applying it.
        /// </summary>
        private TimeSpan _serverTimeDiff;

        /// <summary>
        /// No argument is validated: a null symbol or an expiry before the open time is kept as is.
        /// </summary>
        public BinaryPositionInfo(
            long id,
            TradeCommand command,
            string symbol,
            DateTime openTime,
            decimal openPrice,
            DateTime closeTime,
            decimal closePrice,
            decimal volume,
            decimal payout,
            DateTime expiryTime,
            decimal profitPercent,
            decimal lossPercent,
            BinaryPositionStatus status,
            BinaryPositionManualCloseMode manualCloseMode,
            decimal manualCloseCommissionPercent,
            long freezeTimeSeconds,
            decimal rangePriceMin,
            decimal rangePriceMax,
            TimeSpan serverTimeDiff
            )
        {
            _id = id;
            _command = command;
            _symbol = symbol;
            _openTime = openTime;
            _openPrice = openPrice;
            _closeTime = closeTime;
            _closePrice = closePrice;
            _volume = volume;
            _payout = payout;
            _expiryTime = expiryTime;
            _profitPercent = profitPercent;
            _lossPercent = lossPercent;
            _status = status;
            _manualCloseMode = manualCloseMode;
            _manualCloseCommissionPercent = manualCloseCommissionPercent;
            _freezeTimeSeconds = freezeTimeSeconds;
            _rangePriceMin = rangePriceMin;
            _rangePriceMax = rangePriceMax;
            _serverTimeDiff = serverTimeDiff;
        }

        public long Id
        {
            get { return _id; }
        }

        public TradeCommand Command
        {
            get { return _command; }
        }

        public string Symbol
        {
            get { return _symbol; }
        }

        public DateTime OpenTime
        {
            get { return _openTime; }
        }

        public decimal OpenPrice
        {
            get { return _openPrice; }
        }

        public DateTime CloseTime
        {
            get { return _closeTime; }
        }

        public decimal ClosePrice
        {
            get { return _closePrice; }
        }

        public decimal Volume
        {
            get { return _volume; }
        }

        /// <summary>
        /// Returned unchanged from the constructor, with no link here to Volume or ProfitPercent.
        /// </summary>
        public decimal Payout
        {
            get { return _payout; }
        }

        public DateTime ExpiryTime
        {
            get { return _expiryTime; }
        }

        public decimal ProfitPercent
        {
            get { return _profitPercent; }
        }

        public decimal LossPercent
        {
            get { return _lossPercent; }
        }


        public BinaryPositionStatus Status
        {
            get { return _status; }
        }

        public BinaryPositionManualCloseMode ManualCloseMode
        {
            get { return _manualCloseMode; }
        }

        public decimal ManualCloseCommissionPercent
        {
            get { return _manualCloseCommissionPercent; }
        }

        /// <summary>
        /// Seconds as given. No TimeSpan conversion is offered here.
        /// </summary>
        public long FreezeTimeSeconds
        {
            get { return _freezeTimeSeconds; }
        }

        public decimal RangePriceMin
        {
            get { return _rangePriceMin; }
        }
        public decimal RangePriceMax
        {
            get { return _rangePriceMax; }
        }

        /// <summary>
        /// Callers combining this with the stored times must apply it themselves.
        /// </summary>
        public TimeSpan ServerTimeDiff
        {
            get { return this._serverTimeDiff; }
        }
    }
}
