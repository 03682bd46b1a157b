/*
 * Carries a quote for one symbol. Bid and ask are rounded to five decimal places when constructed,
 * and the time is stored as given.
 */
using System;

namespace DradaRex.Core
{
    public class TickEventArgs : EventArgs
    {
        private readonly string _symbol;
        private readonly decimal _bid;
        private readonly decimal _ask;
        private readonly DateTime _time;

        public TickEventArgs(string symbol, decimal bid, decimal ask, DateTime time)
        {
            _symbol = symbol;
            // Math.Round on decimal rounds halves to even by default, so 1.234565 becomes 1.23456,
            // not 1.23457.
            _bid = Math.Round(bid, 5);
            _ask = Math.Round(ask, 5);
            _time = time;
        }

        public string Symbol { get { return _symbol; } }
        public decimal Bid { get { return _bid; } }
        public decimal Ask { get { return _ask; } }
        public DateTime Time { get { return _time; } }

        public override string ToString()
        {
            return string.Format("{0} {1}/{2} at {3}", _symbol, _bid, _ask, _time);
        }
    }
}
