using System;

namespace DradaRex.TradeRobots.Api
{
    /// <summary>
    /// Marker attribute placed on an indicator class; it holds no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IndicatorSeparateWindowAttribute : Attribute
    {
        public IndicatorSeparateWindowAttribute()
            : base()
        {
        }
    }
}
