/*
 * Two kinds of value: a plain number or a duration.
 */
namespace AlvaTro.Windows.Stock.Primitives {
	public enum ValueType {
		Number,
		Duration
	}
}
