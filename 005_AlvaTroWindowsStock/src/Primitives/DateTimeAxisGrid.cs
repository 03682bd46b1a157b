/*
 * Draws vertical grid lines for a DateTimeAxis by rebuilding its line children on every measure
 * pass, taking positions from the axis and styling from the inherited PlotGrid properties. Axis
 * must be assigned before the first layout pass, because measuring dereferences it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AlvaTro.Windows.Stock.Primitives
{
    public class DateTimeAxisGrid : PlotGrid
    {
        public DateTimeAxis Axis { get; internal set; }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Called before DrawLines, which then reads GridLinePlaces and coordinates from the
            // axis.
            Axis.InvalidateEverything();
            DrawLines(availableSize.Height);
            return base.MeasureOverride(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in Children)
                child.Arrange(new Rect(new Point(0, 0), finalSize));

            return base.ArrangeOverride(finalSize);
        }

        private void DrawLines(double height)
        {
            // Old lines are discarded so that repeated measure passes don't stack duplicate lines.
            Children.Clear();

            for (int i = 0; i < Axis.GridLinePlaces.Count; i++)
            {
                Line line = new Line();
                line.X1 = Axis.GetCoordinateByValue(Axis.GridLinePlaces[i]);
                line.Y1 = 0;
                line.X2 = line.X1;
                line.Y2 = height;
                line.Stroke = Stroke;
                line.StrokeThickness = StrokeThickness;

                // Lines whose x coordinate is below 20 are skipped; for example, X1 = 19.5 is
                // dropped and X1 = 20 is kept.
                if (!(line.X1 < 20.0))
                {
                    if (DashArray != null)
                    {
                        // Each line gets its own copy of the dash values rather than the shared
                        // DashArray instance.
                        DoubleCollection col = new DoubleCollection();
                        foreach (double d in DashArray)
                        {
                            col.Add(d);
                        }
                        line.StrokeDashArray = col;
                    }
                    Children.Add(line);
                }
            }
        }
    }
}
