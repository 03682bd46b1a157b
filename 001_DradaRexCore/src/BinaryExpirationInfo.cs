/*
 * Describes one expiration choice for a binary option: the period, the profit and loss
 * percentages, and optional range bounds, all fixed at construction. Its only logic is
 * Description, which turns the period in seconds into a short label such as "1 d 2 h 05 min", "1 h
 * 30 min", "05 min" or "45 sec".
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a binary expiration information.
    /// </summary>
    public class BinaryExpirationInfo
    {
        private long _periodSeconds;
        private decimal _profitPercent;
        private decimal _lossPercent;
        private bool _isRangeExpiration;
        private long _rangeOffset;
        private long _rangeMin;
        private long _rangeMax;
        private decimal _rangeMinPercent;
        private decimal _rangeMaxPercent;

        /// <summary>
        /// Length of the expiration in seconds. Description reads only this value.
        /// </summary>
        public long PeriodSeconds { get { return _periodSeconds; } }

        public decimal ProfitPercent { get { return _profitPercent; } }

        public decimal LossPercent { get { return _lossPercent; } }

        public bool IsRangeExpiration { get { return _isRangeExpiration; } }

        public long RangeOffset { get { return _rangeOffset; } }

        public long RangeMin { get { return _rangeMin; } }
        
        public long RangeMax { get { return _rangeMax; } }

        public decimal RangeMinPercent { get { return _rangeMinPercent; } }

        public decimal RangeMaxPercent { get { return _rangeMaxPercent; } }

        public string Description
        {
            get 
            {
                // FromSeconds takes a double; the long converts to it implicitly.
                TimeSpan ts = TimeSpan.FromSeconds(this.PeriodSeconds);
                
                // Whole days alone decide this branch, and seconds are dropped. For example, 90000
                // seconds gives "1 d 1 h 00 min".
                if (ts.Days > 0)
                    return ts.ToString(@"d' d 'h' h 'mm' min'");
                
                // Hours are checked before minutes, and mm pads to two digits, so 3660 seconds
                // reads "1 h 01 min".
                if (ts.Hours > 0)
                    return ts.ToString(@"h' h 'mm' min'");

                // Longer than one minute, so a period of exactly one minute fails here and falls
                // through to the seconds checks.
                if (ts.TotalSeconds > 60)
                    return ts.ToString(@"mm' min'");

                // Reached only for periods of 60 seconds or less. Exactly 60 has Seconds == 0
                // because the minute carries, which is why this branch prints "60 sec". A zero
                // period also lands here and prints "60 sec".
                if (ts.Seconds == 0)
                    return "60 sec";

                // Covers 1 to 59 seconds; for example, 45 gives "45 sec".
                return ts.Seconds.ToString() + " sec";
            }
        }

        public BinaryExpirationInfo(
            long periodSeconds,
            decimal profitPercent,
            decimal lossPercent,
            bool isRangeExpiration,
            long rangeOffset,
            long rangeMin,
            long rangeMax,
            decimal rangeMinPercent,
            decimal rangeMaxPercent
            )
        {
            _periodSeconds = periodSeconds;
            _profitPercent = profitPercent;
            _lossPercent = lossPercent;
            _isRangeExpiration = isRangeExpiration;
            _rangeOffset = rangeOffset;
            _rangeMin = rangeMin;
            _rangeMax = rangeMax;
            _rangeMinPercent = rangeMinPercent;
            _rangeMaxPercent = rangeMaxPercent;
        }
    }
}
