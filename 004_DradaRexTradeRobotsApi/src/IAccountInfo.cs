/*
 * Read-only view of a trading account: balance, credit, equity, margin figures, currency, name and
 * number.
 */
namespace DradaRex.TradeRobots.Api
{
    public interface IAccountInfo
    {
        double Balance { get; }

        double Credit { get; }

        string Currency { get; }

        double Equity { get; }

        double FreeMargin { get; }

        double Margin { get; }

        string Name { get; }

        int Number { get; }
    }
}
