using System.Windows;
using System.Windows.Media;

namespace AlvaTro.Windows.Stock.Util
{
	public static class GeometryHelper
	{
		/// <summary>
		/// Appends a line to the newest figure, so segments always continue the run that was opened
		/// last.
		/// </summary>
		public static void AddLineSegment(PathGeometry geometry, Point point, bool isStroked)
		{
			geometry.Figures[geometry.Figures.Count - 1].Segments.Add(new LineSegment(point, isStroked));
		}

		/// <summary>
		/// The corners may be given in any order.
		/// </summary>
		public static Rect GetRect(Point corner1, Point corner2)
		{
			return new Rect(corner1, corner2);
		}
	}
}
