/*
 * Read-only symbol name paired with its integer price precision.
 */
namespace DradaRex.TradeRobots.Api
{
    public interface ISymbolInfo
    {
        string Symbol { get; }
        
        int Precision { get; }
    }
}
