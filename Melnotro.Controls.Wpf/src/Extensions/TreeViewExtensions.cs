using System.Windows.Controls;

namespace Melnotro.Controls.Wpf.Extensions
{
    public static class TreeViewExtensions
    {
        /// <summary>
        /// The container of <paramref name="item"/> at any depth of the tree; null when the item, or
        /// a level above it, has no container yet (not generated because collapsed or virtualized).
        /// </summary>
        public static TreeViewItem ContainerFromItem(this System.Windows.Controls.TreeView treeView, object item)
        {
            return treeView == null ? null : Find(treeView, item);
        }

        private static TreeViewItem Find(ItemsControl parent, object item)
        {
            if (parent.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem direct)
                return direct;
            foreach (var child in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(child) is TreeViewItem childContainer)
                {
                    var found = Find(childContainer, item);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
