/*
 * Two choices, Left and Right, for which value axis a graph uses.
 */
namespace AlvaTro.Windows.Stock {
	public enum GraphValueAxis {
	  Left,
	  Right
	}
}
