using System.Windows.Controls;
using System.Windows;
namespace AlvaTro.Windows.Stock.Primitives {
	/// <summary>
	/// Marker shapes for chart events; Inherit takes the parent's setting.
	/// </summary>
	public enum EventBulletType {
        /// <summary>
        /// the same as parent's. You can explicitly set it using eventBulletType as well
        /// </summary>
		Inherit,

		/// <summary>
		/// no marker will be displayed
		/// </summary>
		None,

		/// <summary>
		/// a sign (small red circle with a:white letter in the center) will be displayed (bullet property won't have any effect)
		/// </summary>
		Sign,

		/// <summary>
		/// a bullet in shape of a flag will be displayed
		/// </summary>
		Flag,

		/// <summary>
		/// a bullet in shape of a pin will be displayed*
		/// </summary>
		Pin,

		/// <summary>
		/// a circle will be displayed. This value is set by default
		/// </summary>
		Round,

		/// <summary>
		/// a square will be displayed
		/// </summary>
		Square,

		/// <summary>
		/// horizontal line with a symbol at the end
		/// </summary>
		HorizontalLineRightSymbol,

		/// <summary>
		/// a horizontal line will be displayed
		/// </summary>
		HorizontalLine,

		/// <summary>
		/// a vertical line will be displayed. This value can be used to show any event on the chart
		/// </summary>
		VerticalLine,

		/// <summary>
		/// an up arrow will be displayed
		/// </summary>
		ArrowUp,

		/// <summary>
		/// a down arrow will be displayed
		/// </summary>
		ArrowDown,

		/// <summary>
		/// a left-pointing triangle will be displayed
		/// </summary>
		TriangleLeft,

		/// <summary>
		/// a right-pointing triangle will be displayed
		/// </summary>
		TriangleRight,

		/// <summary>
		/// a transparent colored horizontal band will be displayed, which indicates time period spanned by the event. This band's scale is adjusted to the horizontal axis.
		/// </summary>
		HorizontalBand,

		/// <summary>
		/// a transparent colored vertical band will be displayed, which indicates time period spanned by the event. This band's scale is adjusted to the vertical axis.
		/// </summary>
		VerticalBand,

		/// <summary>
		/// a polygon will be drawn within the graph's area indicating the graph's shape at the time of the event
		/// </summary>
		GraphHighlight,

		/// <summary>
		/// a horizontal line at the event's value with a solid arrow at its right end, pointing at the symbol
		/// </summary>
		ArrowRight,

		/// <summary>
		/// a horizontal line at the event's value with a solid arrow at its left end and the symbol above it
		/// </summary>
		ArrowSolidTopLeft
	}
}
