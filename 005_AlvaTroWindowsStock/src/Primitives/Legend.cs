using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AlvaTro.Windows.Stock.Primitives
{
	/// <summary>
	/// One LegendItem per graph of the chart, wrapped in rows. While the legend is disabled the
	/// items show no values.
	/// </summary>
	public class Legend : ItemsControl
	{
		public static readonly DependencyProperty ValueForegroundProperty = DependencyProperty.Register("ValueForeground", typeof(Brush), typeof(Legend), new PropertyMetadata(null));
		public static readonly DependencyProperty PositiveValueForegroundProperty = DependencyProperty.Register("PositiveValueForeground", typeof(Brush), typeof(Legend), new PropertyMetadata(null));
		public static readonly DependencyProperty NegativeValueForegroundProperty = DependencyProperty.Register("NegativeValueForeground", typeof(Brush), typeof(Legend), new PropertyMetadata(null));

		public Legend()
		{
			ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
		}

		/// <summary>
		/// Foreground of values that show no change; null uses the item's Foreground.
		/// </summary>
		[Category("Appearance")]
		public Brush ValueForeground
		{
			get { return (Brush)GetValue(ValueForegroundProperty); }
			set { SetValue(ValueForegroundProperty, value); }
		}

		[Category("Appearance")]
		public Brush PositiveValueForeground
		{
			get { return (Brush)GetValue(PositiveValueForegroundProperty); }
			set { SetValue(PositiveValueForegroundProperty, value); }
		}

		[Category("Appearance")]
		public Brush NegativeValueForeground
		{
			get { return (Brush)GetValue(NegativeValueForegroundProperty); }
			set { SetValue(NegativeValueForegroundProperty, value); }
		}

		/// <summary>
		/// Keeps one item per graph, in graph order, and shows each graph's current item, or the
		/// visible period when there is none.
		/// </summary>
		internal void Update(Chart chart)
		{
			for (int i = Items.Count - 1; i >= 0; i--)
			{
				if (!chart.Graphs.Contains(((LegendItem)Items[i]).Graph))
					Items.RemoveAt(i);
			}
			for (int i = 0; i < chart.Graphs.Count; i++)
			{
				Graph graph = chart.Graphs[i];
				LegendItem item = Items.Cast<LegendItem>().FirstOrDefault(f => f.Graph == graph);
				if (item == null)
				{
					item = new LegendItem() { Graph = graph, Legend = this };
					Items.Insert(i, item);
				}
				item.ItemType = graph.LegendItemType;
				item.PeriodItemType = graph.LegendPeriodItemType;
				item.CurrentDataItem = graph.CurrentDataItem;
				item.SetFormattedValues();
			}
		}
	}
}
