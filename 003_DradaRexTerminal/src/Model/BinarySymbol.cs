/*
 * Holds one binary-options instrument with its latest quote. The constructor and
 * UpdateInstrumentInfo derive the price format, multiplier, point and pip size from the
 * instrument's precision in the same way. UpdatePrices stores bid, ask and time and tracks whether
 * the last change moved the price up or down.
 */
using DradaRex.Core;
using System;

namespace DradaRex.Terminal.Model
{
    public class BinarySymbol : SymbolBase
    {
        private BinaryInstrumentInfo _instrumentInfo;
        private decimal _bid;
        private decimal _ask;
        private DateTime _time;
        private int _direction;
        


        public BinarySymbol(BinaryInstrumentInfo instrumentInfo)
            : base()
        {
            _instrumentInfo = instrumentInfo;

            Symbol = instrumentInfo.Symbol;
            Precision = instrumentInfo.Precision;
            PriceFormat = "N" + instrumentInfo.Precision.ToString();
            // E.g. precision 5 gives Multiply 100000 and Point 0.00001; Math.Pow works in double
            // before the cast.
            Multiply = (decimal)Math.Pow(10, Precision);
            Point = Pips = 1.0M / Multiply;
            // An odd precision makes a pip ten points: precision 5 gives Pips 0.0001, while
            // precision 4 keeps Pips equal to Point at 0.0001.
            if (Precision % 2 != 0)
                Pips = Pips * 10;
        }



        public BinaryInstrumentInfo InstrumentInfo
        {
            get { return _instrumentInfo; }
        }
        /// <summary>
        /// Same value as Bid.
        /// </summary>
        public decimal Price
        {
            get { return _bid; }
        }
        public decimal Bid
        {
            get { return _bid; }
        }
        public decimal Ask
        {
            get { return _ask; }
        }
        public DateTime Time
        {
            get { return _time; }
        }
        public int Direction
        {
            get { return _direction; }
        }



        public void UpdatePrices(decimal bid, decimal ask, DateTime time)
        {
            // An unchanged quote only refreshes the time; Direction keeps its previous value.
            if (_bid == bid && _ask == ask)
            {
                _time = time;
                OnPropertyChanged("Time");
            }
            else
            {
                // 1 if either side rose, else -1; e.g. bid up and ask down gives 1. Both prices
                // start at 0, so the first positive quote counts as a rise.
                int newdir = (_bid < bid || _ask < ask) ? 1 : -1;
                _bid = bid;
                _ask = ask;
                _time = time;
                OnPropertyChanged("Price");
                OnPropertyChanged("Bid");
                OnPropertyChanged("Ask");
                OnPropertyChanged("Time");
                // _direction starts at 0, so the first price change always notifies Direction.
                if (_direction != newdir)
                {
                    _direction = newdir;
                    OnPropertyChanged("Direction");
                    OnPropertyChanged("DirectionImage");
                }
            }
        }
        public void UpdateInstrumentInfo(BinaryInstrumentInfo instrumentInfo)
        {
            // The symbol must match this instrument; on a mismatch nothing is changed.
            if (instrumentInfo.Symbol != Symbol)
                throw new ArgumentException("Wrong value of instrumentInfo.Symbol");

            _instrumentInfo = instrumentInfo;

            Precision = instrumentInfo.Precision;
            PriceFormat = "N" + instrumentInfo.Precision.ToString();
            Multiply = (decimal)Math.Pow(10, Precision);
            Point = Pips = 1.0M / Multiply;
            if (Precision % 2 != 0)
                Pips = Pips * 10;

            OnPropertyChanged("Precision");
            OnPropertyChanged("PriceFormat");
            OnPropertyChanged("InstrumentInfo");
        }
    }
}
