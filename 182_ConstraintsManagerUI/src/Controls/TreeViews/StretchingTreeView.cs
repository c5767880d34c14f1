/*
 * Tree view that places every item that is not already a StretchingTreeViewItem in a new one, so
 * top-level items get the stretching containers.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace ConstraintsManager.UI.Controls.TreeViews
{
    internal class StretchingTreeView : TreeView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StretchingTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchingTreeViewItem;
        }
    }
}
