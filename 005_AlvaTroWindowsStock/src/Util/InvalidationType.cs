/*
 * The members are powers of two and can be combined with OR, so Measure | Visual equals 5.
 */
using System;

namespace AlvaTro.Windows.Stock.Util {
	[Flags]
	public enum InvalidationType : int {
		Measure = 1,
		Arrange = 2,
		Visual = 4,
		ParentMeasure = 8,
		ParentArrange = 16
	}
}
