/*
 * Adds Windows-style selection to a tree: Apply hooks the tree's preview mouse-down events, and
 * OnSelectItem decides on each click whether to clear, replace, toggle or extend the selection.
 * Selection state lives in the item view models' IsSelected flags, and the current set is rebuilt
 * from the root view model on each click. After the flags change, the root model's
 * PassSelectionFromTreeView is called so it can pick up the new selection. The ancestor walks
 * climb from the clicked element to find an item container, an expander or a scrollbar.
 */
using Melnotro.Controls.Wpf;
using CSharpPlugin.DocumentPanel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CSharpPlugin.Panels.Helpers {
    /// <summary>
    /// Click handling that adds Ctrl-toggle and Shift-range selection to the Melnotro tree.
    /// </summary>
    public class MultiSelectTreeViewBehaviour {
        /// <summary>
        /// Climbs from the clicked element to the nearest TreeViewItem. Content elements such as a
        /// Run have no visual parent, so the walk uses their logical Parent and uses the visual
        /// parent for everything else. The walk also stops at any element the predicate matches;
        /// that element is not a TreeViewItem, so the result is null, the same as reaching the top.
        /// </summary>
        private static TreeViewItem TryGetTreeViewItemContainer(DependencyObject originalSource, Func<DependencyObject, bool> exclude) {
            while(originalSource != null && !(originalSource is TreeViewItem) && (exclude != null && !exclude(originalSource))) {
                if(originalSource is FrameworkContentElement)
                    originalSource = ((FrameworkContentElement)originalSource).Parent;
                else
                    originalSource = VisualTreeHelper.GetParent(originalSource);
            }
            return originalSource as TreeViewItem;
        }
        /// <summary>
        /// True when the click landed on or inside the expand arrow, that is, a Path named
        /// ExpandPath or a ToggleButton named Expander anywhere up the chain.
        /// </summary>
        private static bool IsExpander(DependencyObject originalSource) {
            while(originalSource != null) {
                if(originalSource is Path && ((Path)originalSource as FrameworkElement).Name == "ExpandPath")
                    return true;
                if(originalSource is System.Windows.Controls.Primitives.ToggleButton && ((System.Windows.Controls.Primitives.ToggleButton)originalSource as FrameworkElement).Name == "Expander")
                    return true;
                if(originalSource is FrameworkContentElement)
                    originalSource = ((FrameworkContentElement)originalSource).Parent;
                else
                    originalSource = VisualTreeHelper.GetParent(originalSource);
            }
            return false;
        }
        private static bool IsScrollBar(DependencyObject originalSource)
        {
            while (originalSource != null)
            {
                // Don't deselect when the click is on an Melnotro scrollbar
                if (originalSource is Melnotro.Controls.Wpf.ScrollBar)
                    return true;

                if (originalSource is FrameworkContentElement)
                    originalSource = ((FrameworkContentElement)originalSource).Parent;
                else
                    originalSource = VisualTreeHelper.GetParent(originalSource);
            }
            return false;
        }

        /// <summary>
        /// Preview events let this code see each click before the tree's own mouse-down handling.
        /// Left clicks pass removeSelectionOnMultiselect as true and right clicks pass it as false.
        /// </summary>
        public static void Apply(Melnotro.Controls.Wpf.TreeView treeView) {
            if(Melnotro.Controls.Wpf.TreeView.IsSelectionChangeActiveProperty == null)
                return;
            var selectedItems = treeView.Items.OfType<IMultiselectTreeViewItem>().Where(c => c.IsSelected).ToList();
            treeView.PreviewMouseLeftButtonDown += (sender, e) => OnSelectItem(e, selectedItems);
            treeView.PreviewMouseRightButtonDown += (sender, e) => OnSelectItem(e, selectedItems, false);
        }

        /// <summary>
        /// Reaches the root view model through the first top-level item cast to
        /// DocumentTreeItemBase; an empty tree gives an empty list.
        /// </summary>
        private static List<IMultiselectTreeViewItem> GetAllSelected(Melnotro.Controls.Wpf.TreeView treeView)
        {
            var i = treeView.Items.OfType<IMultiselectTreeViewItem>();
            if (i.Count() == 0)
                return new List<IMultiselectTreeViewItem>();
            return new List<IMultiselectTreeViewItem>((i.First() as CSharpPlugin.DocumentPanel.DocumentTreeItemBase).RootTreeViewModel.GetAllSelectedChildren().OfType<IMultiselectTreeViewItem>());
        }

        public static void OnSelectItem(MouseButtonEventArgs e, List<IMultiselectTreeViewItem> selectedItems, bool removeSelectionOnMultiselect = true)
        {
            // Clicks on the expander or the scrollbar return here, so expanding a node or
            // scrolling does not change the selection.
            if (IsExpander(e.OriginalSource as DependencyObject) || IsScrollBar(e.OriginalSource as DependencyObject))
                return;
            var i = TryGetTreeViewItemContainer(e.OriginalSource as DependencyObject, (obj) => (obj as FrameworkElement)?.Name == "Expander");
            // The list passed in is replaced by a fresh snapshot from the root model, so no list
            // state carries over from one click to the next.
            selectedItems = GetAllSelected((Melnotro.Controls.Wpf.TreeView)e.Source);
            // No item container under the pointer means the click hit empty tree space: every
            // selected item is cleared and the root model is told.
            if (i == null)
            {
                if (selectedItems.Count > 0)
                {
                    var docTreeView = selectedItems.First() as CSharpPlugin.DocumentPanel.DocumentTreeViewPanelItem;
                    selectedItems.ForEach(item => { item.IsSelected = false; });
                    selectedItems.Clear();
                    docTreeView.RootTreeViewModel.PassSelectionFromTreeView();
                }
                return;
            }
            var clickedItemData = (i as FrameworkElement)?.DataContext as IMultiselectTreeViewItem;
            if (clickedItemData == null) return;
            var clickedViewitem = (i as FrameworkElement)?.DataContext as CSharpPlugin.DocumentPanel.DocumentTreeViewPanelItem;
            // Items with ModalSelection are always selected alone. A left double-click (ClickCount
            // above 1) also opens the properties panel, and marking left clicks handled keeps the
            // ordinary mouse-down handlers from seeing them.
            if(clickedViewitem.ModalSelection) {
                selectedItems.ForEach(item => { item.IsSelected = false; });
                selectedItems.Clear();
                clickedItemData.IsSelected = true;
                selectedItems.Add(clickedItemData);
                clickedViewitem.RootTreeViewModel.PassSelectionFromTreeView();
                if(e.ChangedButton == MouseButton.Left) {
                    if (e.ClickCount > 1)
                        clickedViewitem.RootTreeViewModel.DisplayPropertiesPanel();
                    e.Handled = true;
                }
            }
            else {
                // A right click on an item that is already selected leaves the current selection
                // as it is.
                if(clickedItemData.IsSelected && !removeSelectionOnMultiselect)
                    return;
                bool rangeSelected = false;
                // Shift extends only from a single anchor: with A alone selected, Shift+click on D
                // selects whatever GetSelectRange(D, A) returns, if CanSelectRange allows it. With
                // two or more items selected, or when no range is allowed, the click falls through
                // to the Ctrl or plain handling below.
                if(selectedItems.Count == 1) {
                    if(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) {
                        if(clickedItemData.CanSelectRange(clickedItemData, selectedItems.Single())) {
                            foreach(var item in clickedItemData.GetSelectRange(clickedItemData, selectedItems.Single()).ToArray().OfType<IMultiselectTreeViewItem>()) {
                                item.IsSelected = true;
                                if(!selectedItems.Contains(item))
                                    selectedItems.Add(item);
                            }
                            rangeSelected = true;
                        }
                    }
                }
                if(!rangeSelected) {
                    // Ctrl toggles only the clicked item. A plain click deselects every other
                    // item, because the lambda leaves IsSelected true only for the clicked one,
                    // and then empties the list.
                    if(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                        clickedItemData.IsSelected = !clickedItemData.IsSelected;
                    else {
                        selectedItems.ForEach(item => { item.IsSelected = item == (object)clickedItemData; });
                        selectedItems.Clear();
                        clickedItemData.IsSelected = true;
                    }
                }
                // Brings the list in line with the clicked item's final flag, which covers both a
                // toggle-off and a freshly cleared list.
                if(clickedItemData.IsSelected && !selectedItems.Contains(clickedItemData))
                    selectedItems.Add(clickedItemData);
                else if(!clickedItemData.IsSelected && selectedItems.Contains(clickedItemData))
                    selectedItems.Remove(clickedItemData);
                if(clickedViewitem != null)
                    clickedViewitem.RootTreeViewModel.PassSelectionFromTreeView();
            }
        }
    }
}
