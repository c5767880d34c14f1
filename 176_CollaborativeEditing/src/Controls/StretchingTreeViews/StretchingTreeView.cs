using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.ViewModels.Changes;

namespace CollaborativeEditing.Controls.StretchingTreeViews;

/// <summary>
///     Represents a custom TreeView control with item selection and navigation capabilities.
/// </summary>
public class StretchingTreeView : TreeView
{
    /// <summary>
    ///     Attached property for item selection state
    /// </summary>
    public static readonly DependencyProperty IsItemSelectedProperty =
        DependencyProperty.RegisterAttached(
            "IsItemSelected",
            typeof(bool),
            typeof(StretchingTreeView),
            new PropertyMetadata(false, OnIsItemSelectedPropertyChanged));

    /// <summary>
    ///     Attached property for selected items collection
    /// </summary>
    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyProperty.RegisterAttached(
            "SelectedItems",
            typeof(IList),
            typeof(StretchingTreeView));

    /// <summary>
    ///     Attached property for starting item for multi-selection
    /// </summary>
    private static readonly DependencyProperty StartItemProperty =
        DependencyProperty.RegisterAttached(
            "StartItem",
            typeof(StretchingTreeViewItem),
            typeof(StretchingTreeView));

    /// <summary>
    ///     Initializes a new instance of the <see cref="StretchingTreeView" /> class.
    /// </summary>
    public StretchingTreeView() => PreviewMouseLeftButtonDown += OnTreeViewItemPreviewMouseDown;

    /// <summary>
    ///     Static constructor to register directional and tab navigation.
    /// </summary>
    static StretchingTreeView()
    {
        // Contained keeps arrow-key focus moves inside the tree. Tab navigation None stops Tab
        // from moving between items.
        KeyboardNavigation.DirectionalNavigationProperty.OverrideMetadata(
            typeof(StretchingTreeView),
            new FrameworkPropertyMetadata(KeyboardNavigationMode.Contained));

        KeyboardNavigation.TabNavigationProperty.OverrideMetadata(
            typeof(StretchingTreeView),
            new FrameworkPropertyMetadata(KeyboardNavigationMode.None));
    }

    /// <summary>
    ///     Gets the selection state of an item.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns>True if the item is selected; otherwise, false.</returns>
    public static bool GetIsItemSelected(StretchingTreeViewItem element)
        => (bool)element.GetValue(IsItemSelectedProperty);

    /// <summary>
    ///     Sets the selection state of an item.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="value">True if the item is selected; otherwise, false.</param>
    public static void SetIsItemSelected(StretchingTreeViewItem element, bool value)
    {
        // A null element is ignored, not thrown on.
        if (element is null)
        {
            return;
        }

        element.SetValue(IsItemSelectedProperty, value);
    }

    /// <summary>
    ///     Recursively sets the selection state for all children of a selectable item.
    /// </summary>
    /// <param name="element">The selectable element.</param>
    /// <param name="value">True if children should be selected; otherwise, false.</param>
    private static void SetChildrenSelected(StretchingTreeViewItem element, bool value)
    {
        // Only ISelectable headers take part. Child selection is delegated to the view model, not
        // done on the containers.
        if (element.Header is ISelectable selectable)
        {
            selectable.SetChildrenSelected(value);
        }
    }

    private static void SetSiblingsSelected(StretchingTreeViewItem element, bool value)
    {
        var parent = GetTreeViewItemParent(element);

        if (element.Header is ISelectable)
        {
            if (parent is StretchingTreeViewItem parentItem)
            {
                // Siblings change only when at least one child of the parent is last-level. Then
                // every ISelectable child gets the value.
                if (parentItem.Items.OfType<ISelectable>().Any(item => item.IsLastLevel))
                {
                    foreach (var child in parentItem.Items.OfType<ISelectable>())
                    {
                        child.IsSelected = value;
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Recursively updates parent items' selection states based on their children's states.
    /// </summary>
    /// <param name="element">The element.</param>
    private static void SetParentSelected(StretchingTreeViewItem element)
    {
        var parent = GetTreeViewItemParent(element);

        while (parent is StretchingTreeViewItem parentItem)
        {
            // A parent is selected only if all its ISelectable children are. An item with no such
            // children counts as all selected. Setting the property also runs
            // OnIsItemSelectedPropertyChanged, so parents are added to or removed from
            // SelectedItems too.
            parentItem.SetValue(
                IsItemSelectedProperty,
                parentItem.Items.OfType<ISelectable>().All(child => child.IsSelected));

            parent = GetTreeViewItemParent(parentItem);
        }
    }

    /// <summary>
    ///     Gets the parent item of a tree view element.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns>The parent item.</returns>
    public static DependencyObject GetTreeViewItemParent(StretchingTreeViewItem item)
    {
        var parent = VisualTreeHelper.GetParent(item);

        // This assumes the item sits inside a StretchingTreeView. The walk has no other stopping
        // point.
        while (parent is not StretchingTreeViewItem && parent is not StretchingTreeView)
        {
            parent = VisualTreeHelper.GetParent(parent);
        }

        return parent;
    }

    /// <summary>
    ///     Handles the dependency property changed event for item selection.
    /// </summary>
    /// <param name="d">The dependency object.</param>
    /// <param name="e">The dependency property changed event args.</param>
    private static void OnIsItemSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var treeViewItem = d as StretchingTreeViewItem;

        var treeView = FindTreeView(treeViewItem);

        // Only BaseChangeViewModel headers are mirrored into SelectedItems. Other nodes change
        // their flag but never appear in the list.
        if (treeViewItem is not null && treeView is not null && treeViewItem.Header is BaseChangeViewModel)
        {
            var selectedItems = GetSelectedItems(treeView);

            // With no SelectedItems list attached, the flag still changes but nothing is mirrored.
            if (selectedItems is not null)
            {
                if (GetIsItemSelected(treeViewItem))
                {
                    // No duplicate check is needed here. WPF raises this callback only when the
                    // value actually changes, so a header is added once per select.
                    selectedItems.Add(treeViewItem.Header);
                }
                else
                {
                    selectedItems.Remove(treeViewItem.Header);
                }
            }
        }
    }

    /// <summary>
    ///     Gets the collection of selected items in the tree view.
    /// </summary>
    /// <param name="element">The tree view.</param>
    /// <returns>The collection of selected items.</returns>
    public static IList GetSelectedItems(StretchingTreeView element)
        => (IList)element.GetValue(SelectedItemsProperty);

    public static void SetSelectedItems(StretchingTreeView element, IList value) => element.SetValue(SelectedItemsProperty, value);

    private static StretchingTreeViewItem GetStartItem(StretchingTreeView element)
        => (StretchingTreeViewItem)element.GetValue(StartItemProperty);

    private static void SetStartItem(StretchingTreeView element, StretchingTreeViewItem value)
        => element.SetValue(StartItemProperty, value);

    /// <summary>
    ///     Handles the selection of items based on modifier keys.
    /// </summary>
    /// <param name="treeViewItem">The tree view item.</param>
    /// <param name="treeView">The tree view.</param>
    private static void SelectItems(StretchingTreeViewItem treeViewItem, StretchingTreeView treeView)
    {
        if (treeViewItem is not null && treeView is not null)
        {
            // Ctrl+Shift is tested first. The equality tests below match only one modifier alone,
            // so the combination would otherwise fall through to single selection.
            if ((Keyboard.Modifiers & (ModifierKeys.Shift | ModifierKeys.Control)) == (ModifierKeys.Shift | ModifierKeys.Control))
            {
                SelectMultipleItemsContinuously(treeView, treeViewItem, true);
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                SelectMultipleItemsRandomly(treeView, treeViewItem);
            }
            else if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                SelectMultipleItemsContinuously(treeView, treeViewItem);
            }
            else
            {
                SelectSingleItem(treeView, treeViewItem);
            }
        }
    }

    /// <summary>
    ///     Handles the PreviewMouseDown event of the tree view item.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The mouse button event args.</param>
    private static void OnTreeViewItemPreviewMouseDown(object sender, MouseEventArgs e)
    {
        // OriginalSource may be a text Inline or a template part, so the walk climbs to the owning
        // item.
        var item = FindTreeViewItem(e.OriginalSource as DependencyObject);

        if (item is not null)
        {
            if (e.OriginalSource is StretchingTreeView)
            {
                return;
            }

            SelectItems(item, sender as StretchingTreeView);
        }
    }

    /// <summary>
    ///     Selects a single tree view item.
    /// </summary>
    /// <param name="treeView">The tree view.</param>
    /// <param name="treeViewItem">The tree view item.</param>
    private static void SelectSingleItem(StretchingTreeView treeView, StretchingTreeViewItem treeViewItem)
    {
        var selectedItems = GetSelectedItems(treeView);

        // A plain click on an already selected item keeps the whole current selection.
        if (GetIsItemSelected(treeViewItem) || selectedItems.Contains(treeViewItem.DataContext))
        {
            return;
        }

        // Clearing first leaves the clicked item as the only selection. It then becomes the anchor
        // for Shift ranges.
        ClearSelection(treeView);
        SetIsItemSelected(treeViewItem, true);
        SetStartItem(treeView, treeViewItem);
    }

    /// <summary>
    ///     Selects multiple tree view items randomly.
    /// </summary>
    /// <param name="treeView">The tree view.</param>
    /// <param name="treeViewItem">The tree view item.</param>
    private static void SelectMultipleItemsRandomly(StretchingTreeView treeView, StretchingTreeViewItem treeViewItem)
    {
        // Ctrl-click toggles just this item and leaves the others as they are.
        SetIsItemSelected(treeViewItem, !GetIsItemSelected(treeViewItem));

        // The anchor moves only to an item that ended up selected. Deselecting leaves the previous
        // anchor in place.
        if (GetStartItem(treeView) is null || Keyboard.Modifiers == ModifierKeys.Control)
        {
            if (GetIsItemSelected(treeViewItem))
            {
                SetStartItem(treeView, treeViewItem);
            }
        }
        else if (GetSelectedItems(treeView).Count == 0)
        {
            // With nothing left selected, the anchor is dropped, so a later Shift-click does
            // nothing.
            SetStartItem(treeView, null);
        }
    }

    /// <summary>
    ///     Selects multiple tree view items continuously.
    /// </summary>
    /// <param name="treeView">The tree view.</param>
    /// <param name="treeViewItem">The tree view item.</param>
    /// <param name="shiftControl">Flag indicating whether the shift key is pressed.</param>
    private static void SelectMultipleItemsContinuously(
        StretchingTreeView treeView,
        StretchingTreeViewItem treeViewItem,
        bool shiftControl = false)
    {
        var item = GetStartItem(treeView);

        // Without an anchor, a Shift-click changes nothing.
        if (item is not null)
        {
            if (item == treeViewItem)
            {
                // A Shift-click on the anchor itself acts like a plain click.
                SelectSingleItem(treeView, treeViewItem);
            }
            else
            {
                ICollection<StretchingTreeViewItem> allItems = new List<StretchingTreeViewItem>();
                // Items are collected depth-first in display order. Only generated containers are
                // included, so children of never-expanded items are skipped.
                GetAllItems(treeView, null, allItems);

                var select = false;

                foreach (var node in allItems)
                {
                    // The flag flips at each end point, and both ends are selected. Example: items
                    // A B C D E, anchor B, click D: B, C and D are selected. A and E are cleared
                    // unless Ctrl is also held.
                    if (node == treeViewItem || node == item)
                    {
                        select = !select;
                        SetIsItemSelected(node, true);
                    }
                    else if (select)
                    {
                        SetIsItemSelected(node, true);
                    }
                    else if (!shiftControl)
                    {
                        SetIsItemSelected(node, false);
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Clears the selection state of all selected items.
    /// </summary>
    /// <param name="treeView">The tree view.</param>
    private static void ClearSelection(StretchingTreeView treeView)
    {
        // The list is copied first, so removals from SelectedItems caused by deselecting cannot
        // break the loop.
        foreach (var item in GetSelectedItems(treeView).OfType<ISelectable>().ToList())
        {
            item.IsSelected = false;
            item.SetChildrenSelected(false);
        }
    }

    /// <summary>
    ///     Finds the tree view item from the dependency object.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <returns>The tree view item.</returns>
    private static StretchingTreeViewItem FindTreeViewItem(DependencyObject dependencyObject)
    {
        if (dependencyObject is null)
        {
            return null;
        }

        // An Inline is not a Visual, and VisualTreeHelper.GetParent throws for it. The walk
        // therefore goes through its logical parent element.
        if (dependencyObject is Inline inline)
        {
            return FindTreeViewItem(inline.Parent);
        }

        // Clicks on the expander toggle return no item, so expanding never changes the selection.
        if (dependencyObject is System.Windows.Controls.Primitives.ToggleButton)
        {
            return null;
        }

        if (dependencyObject is StretchingTreeViewItem item)
        {
            return item;
        }

        return FindTreeViewItem(VisualTreeHelper.GetParent(dependencyObject));
    }

    /// <summary>
    ///     Finds the tree view from the dependency object.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <returns>The tree view.</returns>
    private static StretchingTreeView FindTreeView(DependencyObject dependencyObject)
    {
        if (dependencyObject is null)
        {
            return null;
        }

        // Returns null when no StretchingTreeView is above the object.
        return dependencyObject as StretchingTreeView ?? FindTreeView(VisualTreeHelper.GetParent(dependencyObject));
    }

    /// <summary>
    ///     Retrieves all tree view items from the specified tree view.
    /// </summary>
    /// <param name="treeView">The parent tree view.</param>
    /// <param name="treeViewItem">The parent tree view item.</param>
    /// <param name="allItems">The collection to which all items are added.</param>
    private static void GetAllItems(
        StretchingTreeView treeView,
        StretchingTreeViewItem treeViewItem,
        ICollection<StretchingTreeViewItem> allItems)
    {
        if (treeView is not null)
        {
            for (var i = 0; i < treeView.Items.Count; i++)
            {
                // ContainerFromIndex returns null for items without a generated container, and
                // those are skipped.
                if (treeView.ItemContainerGenerator.ContainerFromIndex(i) is StretchingTreeViewItem item)
                {
                    allItems.Add(item);
                    GetAllItems(null, item, allItems);
                }
            }

            return;
        }

        for (var i = 0; i < treeViewItem.Items.Count; i++)
        {
            if (treeViewItem.ItemContainerGenerator.ContainerFromIndex(i) is StretchingTreeViewItem item)
            {
                allItems.Add(item);
                GetAllItems(null, item, allItems);
            }
        }
    }

    /// <summary>
    ///     Returns a new instance of the container used by the tree view.
    /// </summary>
    protected override DependencyObject GetContainerForItemOverride() => new StretchingTreeViewItem();

    /// <summary>
    ///     Determines if the item is its own container.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns>True if the item is its own container; otherwise, false.</returns>
    protected override bool IsItemItsOwnContainerOverride(object item) => item is StretchingTreeViewItem;

    public void SelectNextFromKey()
    {
        var item = TreeViewElementFinder.FindNext(GetFocusedItem(), true);

        if (item is null)
        {
            return;
        }

        // This replaces the selection with the next item and then moves focus to it. If that item
        // is already selected, the selection stays as it is.
        SelectSingleItem(this, item);
        FocusHelper.FocusElement(item);
    }

    public void SelectPreviousFromKey()
    {
        var items = TreeViewElementFinder.FindAll(this, true).ToList();

        var previous = GetPreviousItem(GetFocusedItem(), items);

        if (previous is null)
        {
            return;
        }

        SelectSingleItem(this, previous);
        FocusHelper.FocusElement(previous);
    }

    /// <summary>
    /// Returns null when no item has focus.
    /// </summary>
    private StretchingTreeViewItem GetFocusedItem() => TreeViewElementFinder.FindAll(this, false).FirstOrDefault(item => item.IsFocused);

    /// <summary>
    ///     Gets the nearest visible item before the specified item.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="items">The ordered items.</param>
    /// <returns>The previous visible item, or null if there is none.</returns>
    internal StretchingTreeViewItem GetPreviousItem(StretchingTreeViewItem item, List<StretchingTreeViewItem> items)
    {
        // An item not in the list, or null, gives index -1, so the loop starts at -2 and returns
        // null. Hidden items, such as children of collapsed nodes, are skipped.
        for (var i = items.IndexOf(item) - 1; i >= 0; i--)
        {
            if (items[i].IsVisible)
            {
                return items[i];
            }
        }

        return null;
    }
}
