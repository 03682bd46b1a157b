/*
 * Holds a time and value pair that can be changed through its properties; the parameterless
 * constructor leaves Time at DateTime.MinValue and Value at 0.
 */
using System;

namespace DradaRex.Terminal.TradeRobots
{
    class ChartPoint
    {
        private DateTime _time;
        private double _value;

        internal ChartPoint()
        { 
        
        }

        internal ChartPoint(DateTime time, double value)
        {
            _time  = time;
            _value = value;
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

    }
}
