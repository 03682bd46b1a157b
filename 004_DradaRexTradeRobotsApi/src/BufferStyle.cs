/*
 * Lists the drawing styles an indicator buffer can take, including None.
 */
namespace DradaRex.TradeRobots.Api
{
    public enum BufferStyle
    {
        None,
        Line,
        DashLine,
        Histogram
    }
}
