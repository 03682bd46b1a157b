/*
 * Holds one price bar for trade robots, with open, high, low, close, volume and time set once in
 * the constructor, and derives median, typical and weighted prices from it on each read.
 * BarInfoEventArgs carries an array of such bars as event data.
 */
using DradaRex.TradeRobots.Api;
using System;

namespace DradaRex.Terminal.TradeRobots 
{
    class BarInfo : MarshalByRefObject, IBarInfo
    {
        internal BarInfo(double open, double high, double low, double close, double volume, DateTime time)
        {
            Open   = open;
            High   = high;
            Low    = low;
            Close  = close;
            Volume = volume;
            Time   = time; 
        }

        public double Open { get; private set; }

        public double High { get; private set; }

        public double Low { get; private set; }

        public double Close { get; private set; }

        public double Volume { get; private set; }

        public DateTime Time { get; private set; }

        public double PriceMedian
        {
            get { return (High + Low) / 2; }
        }

        public double PriceTypical
        {
            get { return (High + Low + Close) / 3; }
        }

        public double PriceWeighted
        {
            // Close counts twice here. With High 12, Low 8 and Close 11, the median price is 10,
            // the typical price is 31/3 ≈ 10.33 and the weighted price is 42/4 = 10.5.
            get { return (High + Low + Close + Close) / 4; }
        }
    }

    class BarInfoEventArgs : EventArgs
    {
        private BarInfo[] _bars;

        internal BarInfoEventArgs(BarInfo[] bars)
        {
            _bars = bars;
        }

        /// <summary>
        /// ChartBars fills this with only the newly added bars, newest first.
        /// </summary>
        internal BarInfo[] Bars
        {
            get { return _bars; }
        }
    }
}
