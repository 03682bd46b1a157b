/*
 * Read-only view of one price bar: open, high, low, close, volume and time, plus its median,
 * typical and weighted prices.
 */
using System;

namespace DradaRex.TradeRobots.Api
{
    public interface IBarInfo
    {
        double Open { get; }

        double High { get; }

        double Low { get; }

        double Close { get; }

        double Volume { get; }

        DateTime Time { get; }

        double PriceMedian { get; }

        double PriceTypical { get; }

        double PriceWeighted { get; }
    }
}
