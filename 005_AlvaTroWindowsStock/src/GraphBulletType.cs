/*
 * Bullet kinds for a graph: none, or a square or round shape in filled and outline variants.
 */
namespace AlvaTro.Windows.Stock {
	public enum GraphBulletType {
		None,
		Square,
		Round,
		SquareOutlined,
		RoundOutlined,
		SquareOutline,
		RoundOutline
	}
}
