namespace AlvaTro.Windows.Stock.Primitives {
	/// <summary>
	/// None shows no template; Value, ValueChange and PercentChange share the single-value
	/// template.
	/// </summary>
	public enum LegendItemType {
		None,
		Value,
		ValueChange,
		PercentChange,
		OpenClose,
		Ohlc
	}
}
