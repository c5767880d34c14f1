using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Helpers;

namespace CollaborativeEditing.Controls.StretchingTreeViews;

/// <summary>
///     Represents a custom TreeViewItem with item selection and navigation capabilities.
/// </summary>
public class StretchingTreeViewItem : System.Windows.Controls.TreeViewItem
{
    /// <summary>
    ///     Static constructor to register directional and tab navigation.
    /// </summary>
    static StretchingTreeViewItem()
    {
        // Continue lets directional focus moves leave this item and carry on into its parent
        // container.
        KeyboardNavigation.DirectionalNavigationProperty.OverrideMetadata(
            typeof(StretchingTreeViewItem),
            new FrameworkPropertyMetadata(KeyboardNavigationMode.Continue));

        KeyboardNavigation.TabNavigationProperty.OverrideMetadata(
            typeof(StretchingTreeViewItem),
            new FrameworkPropertyMetadata(KeyboardNavigationMode.None));
    }

    private StretchingTreeView parentTreeView;
    private ComboButton conflictsSwitch;

    /// <summary>
    ///     Initializes a new instance of the <see cref="StretchingTreeViewItem" /> class.
    /// </summary>
    public StretchingTreeViewItem() => Loaded += StretchingTreeViewItem_Loaded;

    private void StretchingTreeViewItem_Loaded(object sender, RoutedEventArgs e)
    {
        // These references are resolved on Loaded because the template's visual children exist
        // only by then. Until then parentTreeView is null and Up and Down fall through to base
        // handling.
        parentTreeView = WpfHelpers.VisualUpwardSearch<StretchingTreeView>(this);
        conflictsSwitch = DependencyObjectHelper.FindVisualChildren<ComboButton>(this).FirstOrDefault();

        if (VisualChildrenCount > 0)
        {
            if (GetVisualChild(0) is System.Windows.Controls.Grid grid)
            {
                // With the three-column item template, the trailing column is dropped and the
                // header column becomes star-sized, so the row fills the panel width. When Loaded
                // fires again, two columns remain and nothing changes.
                if (grid.ColumnDefinitions.Count == 3)
                {
                    grid.ColumnDefinitions.RemoveAt(2);
                    grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
                }
            }
        }
    }

    /// <summary>
    ///     Returns a new instance of the container used by the tree view item.
    /// </summary>
    protected override DependencyObject GetContainerForItemOverride() => new StretchingTreeViewItem();

    /// <summary>
    ///     Determines if the item is its own container.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns>True if the item is its own container; otherwise, false.</returns>
    protected override bool IsItemItsOwnContainerOverride(object item) => item is StretchingTreeViewItem;

    /// <summary>
    ///     Called when a key is pressed for TreeViewItem.
    /// </summary>
    /// <param name="e">The key event args.</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        switch (e.Key)
        {
            case Key.Left:
            case Key.Right:
            {
                // Left and Right drive the conflicts switch when the item has one. Otherwise they
                // get the base TreeViewItem handling.
                if (conflictsSwitch is not null)
                {
                    conflictsSwitch?.TriggerKeyDown(e);
                    // Focus is put back on the item so further arrow keys still reach this
                    // handler.
                    FocusHelper.FocusElement(this);
                    e.Handled = true;
                }

                break;
            }
            case Key.Space:
            {
                // Space toggles expansion instead of selecting.
                IsExpanded = !IsExpanded;
                e.Handled = true;
                break;
            }
            case Key.Up:
            {
                if (parentTreeView is not null)
                {
                    parentTreeView.SelectPreviousFromKey();
                    e.Handled = true;
                }

                break;
            }
            case Key.Down:
            {
                if (parentTreeView is not null)
                {
                    parentTreeView.SelectNextFromKey();
                    e.Handled = true;
                }

                break;
            }
        }

        base.OnKeyDown(e);
    }
}
