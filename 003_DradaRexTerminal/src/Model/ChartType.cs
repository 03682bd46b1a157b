/*
 * Styles for drawing bars: OHLC, hollow or filled candlesticks.
 */
namespace DradaRex.Terminal.Model
{
	public enum ChartType
	{
		Ohlc,
		Candlestick,
		FilledCandlestick
	}
}
