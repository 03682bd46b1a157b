/*
 * Holds one price bar: open, high, low and close, stored as decimal but exposed as double, plus a
 * volume and a bar time. RoundTime is the only method that changes state. It rewrites the time to
 * a period boundary, rounding up for minute and hour periods and truncating to midnight for day,
 * week and month.
 */
using System;

namespace DradaRex.Core
{
    public class QuotationInfo
    {
        private decimal _open;
        private decimal _high;
        private decimal _low;
        private decimal _close;
        private long _volume;
        /// <summary>
        /// Not readonly because RoundTime replaces it; the prices never change after construction.
        /// </summary>
        private DateTime _time;

        public QuotationInfo(decimal open, decimal high, decimal low, decimal close, long volume, DateTime time)
        {
            _open = open;
            _high = high;
            _low = low;
            _close = close;
            _volume = volume;
            _time = time;
        }

        /// <summary>
        /// The decimal-to-double cast can lose digits beyond about fifteen significant figures.
        /// </summary>
        public double Open { get { return (double)_open; } }

        public double High { get { return (double)_high; } }

        public double Low { get { return (double)_low; } }

        public double Close { get { return (double)_close; } }

        public long Volume { get { return _volume; } }

        public DateTime Time { get { return _time; } }

        /// <summary>
        /// Moves the bar time up to the end of its period, for example 10:07:30 and 10:05:30 on M5
        /// become 10:10 and 10:05:00 stays. Seconds are dropped in every case.
        /// </summary>
        public void RoundTime(HistoryPeriod period)
        {
            // True when anything below the whole minute is nonzero, seconds or ticks alike, so
            // 10:05:00.001 counts as past the minute and rounds up.
            bool past = _time.Ticks % TimeSpan.TicksPerMinute != 0;
            switch (period)
            {
                case HistoryPeriod.M1:
                {
                    // Any time past the minute rounds up to the next minute; minute 59 becomes 60,
                    // which AddMinutes carries into the next hour.
                    var minute = !past ? _time.Minute : _time.Minute + 1;
                    _time = _time.Date.AddHours(_time.Hour).AddMinutes(minute);
                    break;
                }
                case HistoryPeriod.M5:
                {
                    var remainder = _time.Minute % 5;
                    // On M5 at 10:58:10, the remainder is 3 and the minute becomes 60, which
                    // AddMinutes carries to 11:00.
                    var minute = _time.Minute + (remainder == 0 && !past ? 0 : (5 - remainder));
                    _time = _time.Date.AddHours(_time.Hour).AddMinutes(minute);
                    break;
                }
                case HistoryPeriod.M10:
                {
                    var remainder = _time.Minute % 10;
                    var minute = _time.Minute + (remainder == 0 && !past ? 0 : (10 - remainder));
                    _time = _time.Date.AddHours(_time.Hour).AddMinutes(minute);
                    break;
                }
                case HistoryPeriod.M15:
                {
                    var remainder = _time.Minute % 15;
                    var minute = _time.Minute + (remainder == 0 && !past ? 0 : (15 - remainder));
                    _time = _time.Date.AddHours(_time.Hour).AddMinutes(minute);
                    break;
                }
                case HistoryPeriod.M30:
                {
                    var remainder = _time.Minute % 30;
                    var minute = _time.Minute + (remainder == 0 && !past ? 0 : (30 - remainder));
                    _time = _time.Date.AddHours(_time.Hour).AddMinutes(minute);
                    break;
                }
                case HistoryPeriod.H1:
                case HistoryPeriod.H2:
                case HistoryPeriod.H4:
                {
                    // Hour 23 with nonzero minutes gives 24, and AddHours rolls the time into the
                    // next day. H2 and H4 go on to the next multiple of 2 or 4 hours.
                    var hours = period == HistoryPeriod.H1 ? 1 : period == HistoryPeriod.H2 ? 2 : 4;
                    var hour = _time.Minute == 0 && !past ? _time.Hour : _time.Hour + 1;
                    // Rounds the chosen hour up to a multiple of the period. For H4 at 13:20, hour
                    // is 14 and (4 - 14 % 4) % 4 adds 2, giving 16:00. Exactly 12:00:00 adds 0 and
                    // stays.
                    _time = _time.Date.AddHours(hour + (hours - hour % hours) % hours);
                    break;
                }
                case HistoryPeriod.D1:
                case HistoryPeriod.W1:
                case HistoryPeriod.MN:
                {
                    // Day, week and month all truncate to midnight of the same day, so 10:07 on D1
                    // becomes 00:00.
                    _time = _time.Date;
                    break;
                }
            }
        }

        public override string ToString()
        {
            // Prices print as the stored decimals, not the double values the properties return.
            return string.Format("{0}  o:{1} h:{2} l:{3} c:{4}", _time.ToString("yyyy.MM.dd HH:mm:ss"), _open, _high, _low, _close);
        }
    }
}
