/*
 * Static drawing helpers that take the drawing context as object and cast it to DrawingContext
 * before use. The geometry and line helpers build a new Pen on each call from the stroke,
 * thickness and dash array. When given a clip, DrawGeometry pushes it before drawing and pops it
 * afterwards, leaving the context's clip stack as it was. Callers of PushClip have to pair it with
 * Pop.
 */
using System.Windows;
using System.Windows.Media;


namespace AlvaTro.Windows.Stock.Util
{
	public static class DrawingHelper
	{
		public static void PushClip(object drawingContext, RectangleGeometry clip)
		{
			((DrawingContext)drawingContext).PushClip(clip);
		}

		public static void Pop(object drawingContext)
		{
			((DrawingContext)drawingContext).Pop();
		}

		public static void DrawGeometry(object drawingContext, Brush fill, Brush stroke, double strokeThickness, DoubleCollection dashArray, Geometry geometry)
		{
			// Passes a null clip, so nothing is pushed or popped.
			DrawGeometry(drawingContext, fill, stroke, strokeThickness, dashArray, geometry, null);
		}

		public static void DrawGeometry(object drawingContext, Brush fill, Brush stroke, double strokeThickness, DoubleCollection dashArray, Geometry geometry, Geometry clip)
		{
			Pen pen = new Pen(stroke, strokeThickness);
			pen.DashStyle = new System.Windows.Media.DashStyle() { Dashes = dashArray };

			if (clip != null)
				((DrawingContext)drawingContext).PushClip(clip);

			((DrawingContext)drawingContext).DrawGeometry(fill, pen, geometry);

			if (clip != null)
				((DrawingContext)drawingContext).Pop();
		}

		public static void DrawLine(object drawingContext, Brush stroke, double strokeThickness, DoubleCollection dashArray, Point point0, Point point1)
		{
			Pen pen = new Pen(stroke, strokeThickness);
			pen.DashStyle = new System.Windows.Media.DashStyle() { Dashes = dashArray };
			((DrawingContext)drawingContext).DrawLine(pen, point0, point1);
		}
	}
}
