/*
 * Shows trade robot descriptions in a tree of two groups, indicators and trade robots, filled from
 * the controller's description collection as items are added and emptied on a reset. Group names
 * are read again from the localized strings when the UI culture changes. Pressing the left button
 * records a point, and moving past the system drag distance starts a copy drag of the selected
 * description.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
	public partial class TradeRobotsView : UserControl
	{
		/// <summary>
		/// A tree node for one group; Name raises PropertyChanged so the label updates, and
		/// Children is the list of descriptions shown under it.
		/// </summary>
		public class TradeRobotGroupTreeItem : ModelBase
		{
			public string Name
			{
				get { return _name; }
				set
				{
					if (_name != value)
					{
						_name = value;
						OnPropertyChanged(nameof(Name));
					}
				}
			}
			/// <summary>
			/// Always the same instance, so the tree bound to it sees later adds and clears.
			/// </summary>
			public ObservableCollection<TradeRobotDescription> Children => _tradeRobotsDescriptions;


			string _name;
			ObservableCollection<TradeRobotDescription> _tradeRobotsDescriptions = new ObservableCollection<TradeRobotDescription>();
		}




		/// <summary>
		/// Holds two groups, the indicators at index 0 and the trade robots at index 1. The
		/// handlers below rely on these indexes.
		/// </summary>
		List<TradeRobotGroupTreeItem> _tradeRobotsGroups;
		/// <summary>
		/// Where the left button went down, relative to the root element, used by MouseMove to
		/// measure the drag distance.
		/// </summary>
		Point _startPoint;


		public TradeRobotsView()
		{
			InitializeComponent();
			
			_tradeRobotsGroups = new List<TradeRobotGroupTreeItem>();
			_tradeRobotsGroups.Add(new TradeRobotGroupTreeItem() { Name = Strings.GEN_Indicators });
			_tradeRobotsGroups.Add(new TradeRobotGroupTreeItem() { Name = Strings.GEN_TradeRobots });
			
			treeviewTradeRobots.ItemsSource = _tradeRobotsGroups;
			
			TradeManager.Instance.UICultureChanged += TradeManager_UICultureChanged;

			// Only Add and Reset are handled below; other change kinds leave the groups as they
			// are.
			TradeRobotsController.Instance.TradeRobotsDescriptions.CollectionChanged += TradeRobotsDescriptions_CollectionChanged;
		}

		private void TradeManager_UICultureChanged(object sender, EventArgs e)
		{
			// Re-reads the localized names so the group labels follow a culture switch.
			_tradeRobotsGroups[0].Name = Strings.GEN_Indicators;
			_tradeRobotsGroups[1].Name = Strings.GEN_TradeRobots;
		}

		private void TradeRobotsDescriptions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
			{
				foreach (TradeRobotDescription desc in e.NewItems)
				{
					// IsIndicator true goes to group 0, false to group 1.
					_tradeRobotsGroups[desc.IsIndicator ? 0 : 1].Children.Add(desc);
				}
			}
			else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				_tradeRobotsGroups.ForEach(group => group.Children.Clear());
			}
		}
        

		private void treeviewTradeRobots_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The preview event records the point before the tree handles the click itself.
			_startPoint = e.GetPosition(null);
		}

		private void treeviewTradeRobots_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				// Get the current mouse position
				Point mousePos = e.GetPosition(null);
				Vector diff = _startPoint - mousePos;

				// The drag starts once either axis exceeds its system minimum: if both minimums
				// were 4, a diff of (-5, 1) starts it.
				if (System.Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					// The dragged item is the tree's selection, and a selected group node is not a
					// TradeRobotDescription, so it starts no drag.
					var tradeRobotDescription = treeviewTradeRobots.SelectedItem as TradeRobotDescription;
					if (tradeRobotDescription != null)
					{
						var dataObject = new DataObject(tradeRobotDescription);
						DragDrop.DoDragDrop(treeviewTradeRobots, dataObject, DragDropEffects.Copy);
					}
				}
			}
		}
	}
}
