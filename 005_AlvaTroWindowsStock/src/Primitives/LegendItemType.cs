namespace AlvaTro.Windows.Stock.Primitives {
	/// <summary>
	/// None shows no template; Value, ValueChange and PercentChange share the single-value
	/// template. Message shows only the graph's value label text.
	/// </summary>
	public enum LegendItemType {
		None,
		Value,
		ValueChange,
		PercentChange,
		OpenClose,
		Ohlc,
		Message
	}
}
