namespace AlvaTro.Windows.Stock.Util
{
	/// <summary>
	/// Helper classes used by the stock chart.
	/// </summary>
	internal class NamespaceDoc {
	}
}
