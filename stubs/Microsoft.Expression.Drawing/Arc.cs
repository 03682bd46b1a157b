// Stand-in for the Microsoft Expression Drawing package (not served by any registry here): the arc
// shape that the terminal's round progress control draws, a ring segment ArcThickness pixels wide.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Drawing")]

namespace Microsoft.Expression.Drawing
{
    public enum ThicknessUnit
    {
        Pixel
    }

    /// <summary>
    /// A ring segment inside the arranged size, from StartAngle to EndAngle in degrees, clockwise
    /// with 0 at 12 o'clock. It fills the room it is given.
    /// </summary>
    public class Arc : Shape
    {
        public static readonly DependencyProperty StartAngleProperty = Register(nameof(StartAngle), 0.0);
        public static readonly DependencyProperty EndAngleProperty = Register(nameof(EndAngle), 0.0);
        public static readonly DependencyProperty ArcThicknessProperty = Register(nameof(ArcThickness), 0.0);
        public static readonly DependencyProperty ArcThicknessUnitProperty = Register(nameof(ArcThicknessUnit), ThicknessUnit.Pixel);

        static DependencyProperty Register(string name, object defaultValue)
        {
            return DependencyProperty.Register(name, defaultValue.GetType(), typeof(Arc),
                new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        public double ArcThickness
        {
            get { return (double)GetValue(ArcThicknessProperty); }
            set { SetValue(ArcThicknessProperty, value); }
        }

        public ThicknessUnit ArcThicknessUnit
        {
            get { return (ThicknessUnit)GetValue(ArcThicknessUnitProperty); }
            set { SetValue(ArcThicknessUnitProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                double sweep = Math.Min(EndAngle - StartAngle, 360);
                double outer = Math.Min(RenderSize.Width, RenderSize.Height) / 2;
                // ArcThickness is always taken as pixels here, because ArcThicknessUnit is stored
                // but never read. The Expression Blend arc differs: its thickness unit can also be
                // Percent.
                double inner = Math.Max(outer - ArcThickness, 0);
                if (sweep <= 0 || outer <= 0)
                    return Geometry.Empty;
                var center = new Point(RenderSize.Width / 2, RenderSize.Height / 2);
                if (sweep == 360)
                    return new GeometryGroup
                    {
                        FillRule = FillRule.EvenOdd,
                        Children = { new EllipseGeometry(center, outer, outer), new EllipseGeometry(center, inner, inner) }
                    };
                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    bool large = sweep > 180;
                    context.BeginFigure(PointAt(center, outer, StartAngle), true, true);
                    context.ArcTo(PointAt(center, outer, EndAngle), new Size(outer, outer), 0, large, SweepDirection.Clockwise, true, false);
                    context.LineTo(PointAt(center, inner, EndAngle), true, false);
                    context.ArcTo(PointAt(center, inner, StartAngle), new Size(inner, inner), 0, large, SweepDirection.Counterclockwise, true, false);
                }
                geometry.Freeze();
                return geometry;
            }
        }

        static Point PointAt(Point center, double radius, double degrees)
        {
            double radians = degrees * Math.PI / 180;
            return new Point(center.X + radius * Math.Sin(radians), center.Y - radius * Math.Cos(radians));
        }

        // The geometry follows the arranged size, so the shape asks for nothing and takes what it gets.
        protected override Size MeasureOverride(Size constraint)
        {
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return finalSize;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawGeometry(Fill, Stroke == null ? null : new Pen(Stroke, StrokeThickness), DefiningGeometry);
        }
    }
}
