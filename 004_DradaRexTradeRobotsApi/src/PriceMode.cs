namespace DradaRex.TradeRobots.Api
{
	/// <summary>
	/// Price constant, used for handling price-series arrays
	/// </summary>
	public enum PriceMode
	{
		/// <summary>
		/// Close price
		/// </summary>
		Close = 0,
		/// <summary>
		/// Open price
		/// </summary>
		Open,
		/// <summary>
		/// High price
		/// </summary>
		High,
		/// <summary>
		/// Low price
		/// </summary>
		Low,
		/// <summary>
		/// Median price, (high+low)/2
		/// </summary>
		Median,
		/// <summary>
		/// Typical price {high+low+close)/3
		/// </summary>
		Typical,
		/// <summary>
		/// Weighted close price,
		/// (high+low+close+close)/4
		/// </summary>
		Weighted
	}
}
