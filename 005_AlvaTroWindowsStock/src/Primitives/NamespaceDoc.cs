namespace AlvaTro.Windows.Stock.Primitives
{
	/// <summary>
	/// Internal namespace for chart primitives like the ruler, chart area, category axis or 
	/// value axis.
	/// </summary>
	internal class NamespaceDoc {
	}
}
