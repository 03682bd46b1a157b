/*
 * Live model of a trading instrument, with price formatting, point and pip sizes taken from the
 * instrument's precision, and current bid, ask, daily high and low, time and tick direction. Quote
 * updates flow through UpdatePrices, which resets high and low on each new calendar day and raises
 * change notifications for every property it alters. UpdateInstrumentInfo swaps in fresh
 * instrument data for the same symbol and recomputes the derived sizes. RoundPrice and
 * ValidatePrice check prices against the tick size.
 */
using System;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    public class SymbolBase : ModelBase
    {
        public string Symbol { get; protected set; }
        public long Precision { get; protected set; }
        public string PriceFormat { get; protected set; }
        public decimal Point { get; protected set; }
        public decimal Pips { get; protected set; }
        public decimal Multiply { get; protected set; }
    }

    public class Symbol : SymbolBase
    {
        DradaRex.Core.InstrumentInfo _instrumentInfo;
        decimal _bid;
        decimal _ask;
        decimal _high;
        decimal _low;
        DateTime _time;
        /// <summary>
        /// Starts at 0 before the first price change and afterwards holds either 1 or -1.
        /// </summary>
        int _direction; // 1 - growing, -1 - falling

        public Symbol(InstrumentInfo instrumentInfo)
        {
            _instrumentInfo = instrumentInfo;

            Symbol = instrumentInfo.Symbol;
            Precision = instrumentInfo.Precision;
            // Standard .NET numeric format string, so precision 5 gives "N5" and prices show with
            // five decimals.
            PriceFormat = "N" + instrumentInfo.Precision;
            Multiply = (decimal)Math.Pow(10, Precision);
            // Precision 5 gives Multiply 100000 and Point 0.00001, and odd precision makes Pips
            // ten points, 0.0001. Precision 4 leaves Pips equal to Point at 0.0001, and precision
            // 3 gives Point 0.001 and Pips 0.01.
            Point = Pips = 1m / Multiply;
            if (Precision % 2 != 0)
                Pips *= 10;
        }

        public InstrumentInfo InstrumentInfo
        {
            get { return _instrumentInfo; }
        }

        public string Description
        {
            get { return _instrumentInfo.Description; }
        }

        public decimal Bid
        {
            get { return _bid; }
        }

        public decimal Ask
        {
            get { return _ask; }
        }

        public decimal High
        {
            get { return _high; }
        }

        public decimal Low
        {
            get { return _low; }
        }

        public DateTime Time
        {
            get { return _time; }
        }

        public decimal Spread
        {
            get 
            {
                // Spread in pips. Bid 1.10000, Ask 1.10025, Pips 0.0001 gives 2.5; Ask 1.10250
                // gives 25.
                return 1 / Pips * (Ask - Bid);
            }
        }

        public int Direction
        {
            get { return _direction; }
        }

        public decimal TickSize
        {
            get
            {
                // A tick size of zero or less from the instrument falls back to one point.
                return _instrumentInfo.TickSize > 0 ? _instrumentInfo.TickSize : Point;
            }
        }

        public void UpdatePrices(decimal bid, decimal ask, DateTime time)
        {
            // _time starts at DateTime.MinValue, so the first call always takes this branch and
            // sets high and low to the first bid. The ask check below then lifts high to the ask.
            if (_time.Date != time.Date)
                SetHighLowPrices(bid, bid);

            // When neither price has moved, only the time advances, and direction, high and low
            // keep their values.
            if (_bid == bid && _ask == ask)
            {
                _time = time;
                OnPropertyChanged("Time");
                return;
            }

            // A rise in either bid or ask counts as up (1). Anything else, including one side
            // rising while the other falls, counts as down (-1) only when no side rose.
            int direction = (_bid < bid || _ask < ask) ? 1 : -1;

            _bid = bid;
            _ask = ask;
            _time = time;

            if (_bid < _low)
            {
                _low = _bid;
                OnPropertyChanged("Low");
                
            }

            if (_ask > _high)
            {
                _high = _ask;
                OnPropertyChanged("High");
                
            }

            OnPropertyChanged("Bid");
            OnPropertyChanged("Ask");
            OnPropertyChanged("Time");
            OnPropertyChanged("Spread");

            // DirectionImage is notified together with Direction so that anything bound to either
            // name refreshes when the trend flips.
            if (_direction != direction)
            {
                _direction = direction;
                OnPropertyChanged("Direction");
                OnPropertyChanged("DirectionImage");
            }
        }

        /// <summary>
        /// Updates instrumentInfo related properties
        /// </summary>
        public void UpdateInstrumentInfo(InstrumentInfo instrumentInfo)
        {
            // Only data for the same symbol is accepted, because the Symbol property is never
            // reassigned here.
            if (instrumentInfo.Symbol != _instrumentInfo.Symbol)
                throw new ArgumentException("Wrong value of instrumentInfo.Symbol");

            _instrumentInfo = instrumentInfo;
            Precision = instrumentInfo.Precision;
            PriceFormat = "N" + instrumentInfo.Precision;
            Multiply = (decimal)Math.Pow(10, Precision);
            Point = Pips = 1m / Multiply;
            if (Precision % 2 != 0)
                Pips *= 10;

            OnPropertyChanged("Precision");
            OnPropertyChanged("PriceFormat");
            OnPropertyChanged("InstrumentInfo");
        }

        public void SetHighLowPrices(decimal high, decimal low)
        {
            _high = high;
            _low = low;
            OnPropertyChanged("High");
            OnPropertyChanged("Low");
        }

        public decimal RoundPrice(decimal price)
        {
            // Steps the price up one point at a time until it is a multiple of TickSize, so it
            // always rounds upward. With TickSize 0.00005 and Point 0.00001, price 1.10003 becomes
            // 1.10005.
            while(!ValidatePrice(price))
            {
                price += Point;
            }
            return price;
        }

        public bool ValidatePrice(decimal price)
        {
            // Uses the decimal remainder, so 1.10005 % 0.00005 is exactly 0 and the price passes
            // without any floating-point error.
            return price % TickSize == 0;
        }
    }
}
