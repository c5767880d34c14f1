/*
 * Adds multi-selection to a tree view. Apply fills a list with the already selected top-level
 * items and sends left and right mouse presses to OnSelectItem, which keeps using that list across
 * clicks. Shift-click selects a range from the one selected item, Ctrl-click toggles the clicked
 * item, and a plain click selects only the clicked item. Each click ends by making the list match
 * the clicked item's IsSelected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using TreeView = Melnotro.Controls.Wpf.TreeView;

namespace MultiBoardAssembly.DocumentPanel.Common
{
	/// <summary>
	/// Behavioral class to provide the ability to
	/// select multiple nodes in a treeview
	/// </summary>
	public class MultiSelectTreeViewBehaviour
	{
		/// <summary>
		/// Climbs from the click source through logical parents of content elements and visual
		/// parents of other elements. It stops at a TreeViewItem or where exclude returns true.
		/// </summary>
		private static TreeViewItem TryGetTreeViewItemContainer(DependencyObject originalSource,
			System.Func<DependencyObject, bool> exclude)
		{
			var item = originalSource;
			
			while (item != null && item is not TreeViewItem && (exclude is not null && !exclude(item)))
			{
				if (item is FrameworkContentElement)
				{
					item = ((FrameworkContentElement)item).Parent;
				}
				else
				{
					item = VisualTreeHelper.GetParent(item);
				}
			}

			return item as TreeViewItem;
		}

		/// <summary>
		/// Apply to a treeview control to
		/// enable the feature for that control.
		/// </summary>
		public static void Apply(TreeView treeView)
		{
			if (TreeView.IsSelectionChangeActiveProperty == null)
			{
				return;
			}
			
			var selectedItems = treeView.Items.OfType<IMultiselectTreeViewItem>()
				.Where(c => c.IsSelected)
				.ToList();

			treeView.PreviewMouseLeftButtonDown += (sender, e) => OnSelectItem(e, selectedItems);
			treeView.PreviewMouseRightButtonDown += (sender, e) => OnSelectItem(e, selectedItems, false);
		}
		
		public static void OnSelectItem(RoutedEventArgs e, List<IMultiselectTreeViewItem> selectedItems, bool removeSelectionOnMultiselect = true)
		{
			// A click inside an element named "Expander" stops the climb, so expanding a node
			// leaves the selection unchanged.
			var treeViewItem = TryGetTreeViewItemContainer(e.OriginalSource as DependencyObject, input => (input as FrameworkElement)?.Name == "Expander");

			if (treeViewItem is null)
			{
				return;
			}
			var clickedItemData = treeViewItem.DataContext as IMultiselectTreeViewItem;
			if (clickedItemData is null)
			{
				return;
			}
			
			// A right-click on an already selected item keeps the current selection as it is.
			if (clickedItemData.IsSelected && !removeSelectionOnMultiselect)
			{
				return;
			}

			var tryRangeSelect = false;
			// Range selection needs exactly one anchor. With none or several items selected, Shift
			// falls through to the plain or Ctrl handling.
			if (selectedItems.Count == 1)
			{
				if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
				{
					if (clickedItemData.CanSelectRange(clickedItemData, selectedItems.Single()))
					{
						foreach (var item in clickedItemData.GetSelectRange(clickedItemData, selectedItems.Single()).ToArray().OfType<IMultiselectTreeViewItem>())
						{
							item.IsSelected = true;
							if (!selectedItems.Contains(item))
							{
								selectedItems.Add(item);
							}
						}

						tryRangeSelect = true;
					}
				}
			}
			if (!tryRangeSelect) 
			{
				if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
				{
					clickedItemData.IsSelected = !clickedItemData.IsSelected;
				}
				else
				{
					// Every listed item except the clicked one is deselected before the list is
					// emptied.
					selectedItems.ForEach(item => item.IsSelected = item == clickedItemData);
					selectedItems.Clear();
					clickedItemData.IsSelected = true;
				}
			}
			
			if (clickedItemData.IsSelected && !selectedItems.Contains(clickedItemData))
			{
				selectedItems.Add(clickedItemData);
			}
			else if (!clickedItemData.IsSelected && selectedItems.Contains(clickedItemData))
			{
				selectedItems.Remove(clickedItemData);
			}
		}
	}
}
