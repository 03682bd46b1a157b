/*
 * Holds the drawable points of one styled indicator line together with its name, style and brush.
 * Through SetValue the points stay sorted by time with one per time. A new time is inserted before
 * the first later point and an existing one is updated, while a NaN value removes the point or
 * adds nothing.
 */
using DradaRex.TradeRobots.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Layout;
namespace DradaRex.Terminal.TradeRobots
{
    internal class ViewBuffer
    {
        private SolidColorBrush _brush;
        private System.Collections.ObjectModel.Collection<ChartPoint> _points;

        internal ViewBuffer()
        {
            _brush = new SolidColorBrush(Colors.Blue);
            _points = new System.Collections.ObjectModel.Collection<ChartPoint>();
        }

        public System.Collections.ObjectModel.Collection<ChartPoint> Points
        {
            get { return _points; }
        }

        public SolidColorBrush Brush
        {
            get { return _brush; }
        }

        public String Name
        {
            get; set;
        }


        public BufferStyle BufferStyle
        {
            get; set;
        }

        public void SetBrushColor(DradaRex.TradeRobots.Api.Color color)
        {
            // The API color's alpha, red, green and blue bytes map one to one onto the WPF color.
            _brush.Color = System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public void SetValue(DateTime time, double value)
        {
            var point = _points.Reverse().FirstOrDefault(p => p.Time == time);

            if (point == null)
            {
                if (double.IsNaN(value))
                    return;

                point = new ChartPoint(time, value);

                // Inserting before the first later point keeps time order, e.g. times 1 and 3 plus
                // a new 2 give 1, 2, 3.
                var next = _points.FirstOrDefault(p => p.Time > time);
                if (next != null)
                    _points.Insert(_points.IndexOf(next), point);
                else
                    _points.Add(point);
            }
            else if (double.IsNaN(value))
            {
                _points.Remove(point);
                return;
            }

            point.Value = value;
        }

        public void Clear()
        {
            _points.Clear();
        }
    }
}
