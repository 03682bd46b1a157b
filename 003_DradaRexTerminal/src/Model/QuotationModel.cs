using System;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// One chart bar. The last bar of a chart is still forming and changes in place on each tick.
    /// </summary>
    public class QuotationModel : ModelBase
    {
        private double _open;
        private double _high;
        private double _low;
        private double _close;
        private double _volume;
        private DateTime _time;

        public QuotationModel(QuotationInfo quotationInfo)
        {
            _open = quotationInfo.Open;
            _high = quotationInfo.High;
            _low = quotationInfo.Low;
            _close = quotationInfo.Close;
            _volume = quotationInfo.Volume;
            _time = quotationInfo.Time;
        }

        /// <summary>
        /// Opens a new bar at the given price.
        /// </summary>
        public QuotationModel(DateTime time, double price)
        {
            _open = _high = _low = _close = price;
            _time = time;
        }

        public double Open
        {
            get { return _open; }
        }
        public double High
        {
            get { return _high; }
        }
        public double Low
        {
            get { return _low; }
        }
        public double Close
        {
            get { return _close; }
        }
        public double Volume
        {
            get { return _volume; }
        }
        public DateTime Time
        {
            get { return _time; }
        }

        /// <summary>
        /// Moves the close to the new price and widens the bar's range when the price leaves it.
        /// </summary>
        public void Update(double price)
        {
            if (price > _high)
                SetValue(ref _high, price, "High");
            if (price < _low)
                SetValue(ref _low, price, "Low");
            SetValue(ref _close, price, "Close");
        }
    }
}
