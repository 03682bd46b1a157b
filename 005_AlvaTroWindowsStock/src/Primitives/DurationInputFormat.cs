/*
 * Units, from ticks up to days, in which a duration input is given.
 */
namespace AlvaTro.Windows.Stock.Primitives {
	public enum DurationInputFormat {
		Ticks,
		Milliseconds,
		Seconds,
		Minutes,
		Hours,
		Days
	}
}
