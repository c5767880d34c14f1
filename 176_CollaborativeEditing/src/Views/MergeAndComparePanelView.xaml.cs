using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Controls.StretchingTreeViews;
using CollaborativeEditing.Helpers;

// ReSharper disable InconsistentNaming

namespace CollaborativeEditing.Views;

public partial class MergeAndComparePanelView : UserControl
{
    /// <summary>
    /// Timestamp of the previous left mouse click on the tree, used to detect too rapid clicks
    /// </summary>
    private int clickTimeStamp;

    public MergeAndComparePanelView() => InitializeComponent();

    /// <summary>
    /// While the pointer is over the button, the popup ignores outside clicks instead of closing.
    /// </summary>
    private void SettingsButton_MouseEnter(object sender, MouseEventArgs e) => SettingsPopup.StaysOpen = true;

    private void SettingsButton_MouseLeave(object sender, MouseEventArgs e) => SettingsPopup.StaysOpen = false;

    private void TreeViewItemPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Read on every click so a changed system setting applies at once; milliseconds, like
        // e.Timestamp.
        var doubleClickTime = System.Windows.Forms.SystemInformation.DoubleClickTime;
        try
        {
            var clickedControl = MergeTree.InputHitTest(e.GetPosition(MergeTree)) as IInputElement;
            var treeViewItem = WpfHelpers.VisualUpwardSearch<StretchingTreeViewItem>(clickedControl as DependencyObject);
            WpfHelpers.VisualUpwardSearch<ToggleButton>(clickedControl as DependencyObject);

            // Test if user clicks something other than the tree item
            if (treeViewItem is null)
            {
                return;
            }

            // Double click toggles expansion here and marks the event handled so the item's own
            // double-click handling does not also run.
            if (e.ClickCount > 1)
            {
                treeViewItem.IsExpanded = !treeViewItem.IsExpanded;
                e.Handled = true;
                return;
            }

            // check for a single click followed by an opening double click by comparing their timestamps
            var deltaTime = Math.Abs(e.Timestamp - clickTimeStamp);
            // With a 500 ms double-click time, a click 300 ms after the previous one is swallowed;
            // a zero gap is not.
            if (deltaTime > 0 && deltaTime < doubleClickTime)
            {
                e.Handled = true;
            }
        }
        finally
        {
            // In finally so every click, including early returns, updates the stored timestamp.
            clickTimeStamp = e.Timestamp;
        }
    }
}
