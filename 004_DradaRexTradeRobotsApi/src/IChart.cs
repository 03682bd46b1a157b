/*
 * Read-only chart description: a symbol, a period and its array of bars.
 */
namespace DradaRex.TradeRobots.Api
{
    public interface IChart
    {
        string Symbol { get; }
        
        int Period { get; }

        IBarInfo[] Bars { get; }
    }
}
