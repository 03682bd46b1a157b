/*
 * Base panel for plot grids, declaring the stroke brush, thickness, dash pattern and alternate
 * background as dependency properties so they can be styled and bound. Each property registers the
 * same change callback from ElementInvalidator. The panel itself adds no drawing; subclasses such
 * as DateTimeAxisGrid read these values when they build their children.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock.Primitives {
	public class PlotGrid : Panel {
		/// <summary>
		/// The default stroke is black with alpha 0x28, about 16% opacity, so lines stay faint
		/// unless a stroke is set.
		/// </summary>
		public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(PlotGrid), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(0x28, 0, 0, 0)), ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(PlotGrid), new PropertyMetadata(1.0, ElementInvalidator.PropertyChanged_InvalidateVisual));
		/// <summary>
		/// Null by default, which leaves lines solid; DateTimeAxisGrid copies the values only when
		/// this is non-null.
		/// </summary>
		public static readonly DependencyProperty DashArrayProperty = DependencyProperty.Register("DashArray", typeof(DoubleCollection), typeof(PlotGrid), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));
		public static readonly DependencyProperty AlternateBackgroundProperty = DependencyProperty.Register("AlternateBackground", typeof(Brush), typeof(PlotGrid), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateVisual));

		[Category("Appearance")]
		public Brush Stroke {
			get { return (Brush)GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}

		[Category("Appearance")]
		public double StrokeThickness {
			get { return (double)GetValue(StrokeThicknessProperty); }
			set { SetValue(StrokeThicknessProperty, value); }
		}

		[Category("Appearance")]
		public DoubleCollection DashArray {
			get { return (DoubleCollection)GetValue(DashArrayProperty); }
			set { SetValue(DashArrayProperty, value); }
		}

		[Category("Appearance")]
		public Brush AlternateBackground {
			get { return (Brush)GetValue(AlternateBackgroundProperty); }
			set { SetValue(AlternateBackgroundProperty, value); }
		}
	}
}
