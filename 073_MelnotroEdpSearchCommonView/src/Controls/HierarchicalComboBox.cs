/*
 * Keeps a combo box's SelectedItem in step with a tree view and a recent-items list, both found
 * inside the drop-down popup's template. When the popup opens, the tree's current selection is
 * saved and the tree gets focus. A mouse click on a tree node or a recent item marks that choice,
 * and closing the drop-down then copies the tree selection into SelectedItem. Closing without a
 * mouse choice reselects the saved node. Key presses in the tree send the commit through a
 * deferred runner, and selecting an item whose node is not yet generated expands the tree until it
 * is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    public class HierarchicalComboBox : Melnotro.Controls.Wpf.ComboBox
    {
        /// <summary>
        /// Because it has the same name, this property hides the base combo box's SelectedItem. It
        /// is registered on this class, binds two-way by default, and tracks the popup tree instead
        /// of the Items collection.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object),
    typeof(HierarchicalComboBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty RecentlyUsedItemsSourceProperty = DependencyProperty.Register(nameof(RecentlyUsedItemsSource), typeof(object),
            typeof(HierarchicalComboBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty RecentlyUsedItemTemplateProperty = DependencyProperty.Register(nameof(RecentlyUsedItemTemplate), typeof(DataTemplate),
            typeof(HierarchicalComboBox), new FrameworkPropertyMetadata(null));

        static HierarchicalComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HierarchicalComboBox), new FrameworkPropertyMetadata(typeof(HierarchicalComboBox)));
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            // Bindings and styles write through SetValue and skip this setter, so the tree is
            // reselected only when code assigns the property.
            set
            {
                SetValue(SelectedItemProperty, value);
                SetSelectedItemInTreeView(value, isSelectedManually: false);
            }
        }

        public object RecentlyUsedItemsSource
        {
            get => GetValue(RecentlyUsedItemsSourceProperty);
            set => SetValue(RecentlyUsedItemsSourceProperty, value);
        }

        public DataTemplate RecentlyUsedItemTemplate
        {
            get => (DataTemplate)GetValue(RecentlyUsedItemTemplateProperty);
            set => SetValue(RecentlyUsedItemTemplateProperty, value);
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Assigning this property moves the Opened handler onto the newly templated popup.
            this.Popup = GetTemplateChild("Popup") as Popup;
            TweakTemplateBindings();
        }

        /// <summary>
        /// Selects the node at once, but copies it into SelectedItem only later, through the shared
        /// deferred runner.
        /// </summary>
        public void SetSelectedItemDeffered(object item)
        {
            SetSelectedItemInTreeView(item, isSelectedManually: false);
            UpdateSelectedItemFromTreeDeffered();
        }

        /// <summary>
        /// Binds the ContentSite presenter to this class's SelectedItem and ItemTemplate, so the
        /// closed box shows the tree choice rather than whatever the template bound there.
        /// </summary>
        private void TweakTemplateBindings()
        {
            var contentPresenter = GetTemplateChild("ContentSite") as ContentPresenter;

            var binding = new Binding("SelectedItem")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
            };
            contentPresenter.SetBinding(ContentPresenter.ContentProperty, binding);
            var itemTemplateBinding = new Binding("ItemTemplate")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
            };
            contentPresenter.SetBinding(ContentPresenter.ContentTemplateProperty, itemTemplateBinding);
        }

        private Popup popup;
        private Melnotro.Controls.Wpf.TreeView treeView;

        /// <summary>
        /// The setter detaches Opened from the old popup before attaching it to the new one, so
        /// applying the template again leaves a single subscription.
        /// </summary>
        private Popup Popup
        {
            get { return popup; }
            set
            {
                if (popup != null)
                {
                    popup.Opened -= OnPopupOpened;
                }

                popup = value;

                if (popup != null)
                {
                    popup.Opened += OnPopupOpened;
                }
            }
        }

        /// <summary>
        /// Set only by a mouse choice; when it is non-null at close, the tree selection is
        /// committed.
        /// </summary>
        private TreeViewItem mouseSelectedItem;
        /// <summary>
        /// The node that closing without a mouse choice falls back to.
        /// </summary>
        private Object originallySelectedItem;

        /// <summary>
        /// Clears the last mouse choice and saves the tree's current selection, so the close
        /// handler can tell a click from keyboard browsing.
        /// </summary>
        private void OnPopupOpened(object sender, EventArgs e)
        {
            mouseSelectedItem = null;
            originallySelectedItem = treeView?.SelectedItem;

            // The tree and recent list are looked up from the first ContentControl's template only
            // once, on the first opening that finds them.
            if (PopupTreeView == null)
            {
                var contentControl = popup.Child.FindVisualChildren<ContentControl>().FirstOrDefault();

                if (contentControl != null)
                {
                    PopupTreeView = contentControl.Template.FindName("PART_TreeView", contentControl) as Melnotro.Controls.Wpf.TreeView;
                    PopupRecentItemsControl = contentControl.Template.FindName("PART_RecentList", contentControl) as ItemsControl;
                }
            }

            // Focus is queued at Loaded priority so that it runs after the popup's content has
            // been built.
            base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(FocusTreeView));
        }

        private void FocusTreeView()
        {
            this.PopupTreeView?.Focus();
        }

        private ItemsControl popupRecentItemsControl;
        private ItemsControl PopupRecentItemsControl
        {
            get { return popupRecentItemsControl; }
            set
            {
                if (popupRecentItemsControl != null)
                {
                    // Processing the recent items
                    popupRecentItemsControl.MouseUp -= OnRecentItemsMouseUp;
                }

                popupRecentItemsControl = value;

                if (popupRecentItemsControl != null)
                {
                    // Processing the recent items
                    popupRecentItemsControl.MouseUp += OnRecentItemsMouseUp;
                }
            }
        }

        private void OnRecentItemsMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's DataContext is taken as the recent item. The manual flag sets
            // mouseSelectedItem, so the close that follows commits it.
            if (e.OriginalSource is FrameworkElement element)
            {
                SetSelectedItemInTreeView(element.DataContext, true);
                IsDropDownOpen = false;
            }
        }



        /// <summary>
        /// Both handlers fire on release: the one named PopupTreeViewKeyDown is attached to KeyUp.
        /// </summary>
        private Melnotro.Controls.Wpf.TreeView PopupTreeView
        {
            get { return treeView; }
            set
            {
                if (treeView != null)
                {
                    // Processing the mouse keys
                    treeView.MouseUp -= OnTreeViewItemMouseUp;
                    // Processing the navigation keys
                    treeView.KeyUp -= PopupTreeViewKeyDown;
                }

                treeView = value;

                if (treeView != null)
                {
                    // Processing the mouse keys
                    treeView.MouseUp += OnTreeViewItemMouseUp;
                    // Processing the navigation keys
                    treeView.KeyUp += PopupTreeViewKeyDown;
                }
            }
        }

        private void PopupTreeViewKeyDown(object sender, KeyEventArgs e)
        {
            UpdateSelectedItemFromTreeDeffered();
        }

        private void SetSelectedItemInTreeView(object selectedItem,bool isSelectedManually = false)
        {
            // Initially we are trying to find the container.
            // If container is not found we are looking for the item in tree
            // and then trying to find the container.
            // Finding items in tree is slow operation, so it is the last resort.

            if (selectedItem is null || treeView is null) return;

            // Fast path: this only finds a node whose container has already been generated.
            var container = TreeViewExtensions.ContainerFromItem(treeView, selectedItem);

            if (container is null)
            {
                // We cant find the item, try find it in the tree
                container = FindSelectedItemInTree(selectedItem);

                if (container is not null)
                {
                    SetMouseSelectedItem(isSelectedManually, container);
                }
                else
                {
                    // Defer the execution if item still not found.
                    // The code has to be executed on the foreground thread.
                    System.Windows.Threading.Dispatcher.
                        CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
                        {
                            // The drop-down is opened for this retry so the popup tree can
                            // generate containers. The item is recorded as originallySelectedItem
                            // before the close, so the close handler restores this item when no
                            // mouse choice was made.
                            IsDropDownOpen = true;
                            container = treeView?.ContainerFromItem(selectedItem);
                            if (container is not null)
                            {
                                SetMouseSelectedItem(isSelectedManually, container);
                                originallySelectedItem = selectedItem;
                            }
                            IsDropDownOpen = false;
                        }));
                }
            }
            else
            {
                SetMouseSelectedItem(isSelectedManually, container);
            }
        }

        private TreeViewItem FindSelectedItemInTree(object selectedItem)
        {
            // A fresh list for each search means only the nodes expanded by this search are
            // collapsed again.
            var found = false;
            DependencyObject container = null;
            var autoExpandedItems = new List<TreeViewItem>();

            ExpandUntilFound(treeView, selectedItem, autoExpandedItems, ref container, ref found);

            return container as TreeViewItem;
        }

        private void SetMouseSelectedItem(bool isSelectedManually, TreeViewItem container)
        {
            container.IsSelected = true;

            if (isSelectedManually)
            {
                mouseSelectedItem = container;
            }
        }

        /// <summary>
        /// Depth-first search that expands collapsed nodes so their children get containers. For
        /// example, with root A &gt; B &gt; C and C as the target, it expands A and then B. At B it
        /// matches C, collapses every node it expanded except the direct parent (A, not B), and
        /// returns C's container.
        /// </summary>
        private void ExpandUntilFound(ItemsControl items, object itemToFind, List<TreeViewItem> autoExpandedItems, ref DependencyObject foundItem, ref bool itemFound)
        {
            foreach (var item in items.Items)
            {
                if (itemFound) break;

                // On object operands == compares references, so an equal but separate instance is
                // not matched.
                if (item == itemToFind)
                {
                    itemFound = true;

                    var itemParent = items as TreeViewItem;

                    foreach (var otherItem in autoExpandedItems)
                    {
                        if (otherItem != itemParent)
                        {
                            otherItem.IsExpanded = false;
                        }
                    }

                    // Layout is updated after the collapsing so the parent's position is current
                    // before it is scrolled into view.
                    treeView?.UpdateLayout();

                    (itemParent as TreeViewItem)?.BringIntoView();

                    foundItem = items.ItemContainerGenerator.ContainerFromItem(item);

                    break;
                } 
            }

            // Second pass, reached only when this level had no match: it descends into each child
            // in turn and stops once any branch has found the item.
            foreach (var item in items.Items)
            {
                if (itemFound) return;

                var container = items.ItemContainerGenerator.ContainerFromItem(item) as ItemsControl;
                if (container is TreeViewItem treeViewItem)
                {
                    if (!treeViewItem.IsExpanded)
                    {
                        treeViewItem.IsExpanded = true;
                        // Without this layout pass, the newly expanded node has no child
                        // containers yet, and the recursive call would find nothing.
                        treeView?.UpdateLayout();
                        autoExpandedItems.Add(treeViewItem);
                    }

                    ExpandUntilFound(container, itemToFind, autoExpandedItems, ref foundItem, ref itemFound);
                }
            }
        }

        private void OnTreeViewItemMouseUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var source = e.OriginalSource as DependencyObject;
            // Walks up from the clicked visual to its TreeViewItem. Clicks outside an item, or on
            // a non-focusable item, leave the drop-down open.
            var parent = source.FindVisualParent<TreeViewItem>();

            if (parent != null && parent.Focusable)
            {
                mouseSelectedItem = parent;

                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Created on first use and reused afterwards, so every key release and deferred selection
        /// passes through the same runner with 500.
        /// </summary>
        private DeferredTaskRunner updateSelectedItemTask;

        private async void UpdateSelectedItemFromTreeDeffered()
        {
            if (updateSelectedItemTask == null)
            {
                updateSelectedItemTask = new DeferredTaskRunner(() =>
                {
                    this.UpdateSelectedItemFromTree();
                    return Task.FromResult(true);
                }, 500);
            }

            await updateSelectedItemTask.ExecuteAsync();
        }

        private void UpdateSelectedItemFromTree()
        {
            if (treeView?.SelectedItem != null)
            {
                // Going through the CLR setter also reselects the same node in the tree. A null
                // tree selection leaves SelectedItem as it was.
                SelectedItem = treeView?.SelectedItem;
                originallySelectedItem = SelectedItem;
            }
        }


        /// <summary>
        /// Commits the tree selection only after a mouse choice; otherwise puts back the node
        /// last committed (on open or by the debounce), dropping uncommitted keyboard browsing.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);

            if (mouseSelectedItem != null)
            {
                this.UpdateSelectedItemFromTree();
            }
            else
            {
                // When nothing was selected at opening, the saved value is null and this call
                // returns at once.
                this.SetSelectedItemInTreeView(originallySelectedItem);
            }
        }
    }
}
