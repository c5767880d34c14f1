using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CollaborativeEditing.Controls.StretchingTreeViews;

namespace CollaborativeEditing.Helpers
{
    /// <summary>
    /// The items of the comparison tree in their shown order (depth first), all of them or only
    /// those visible (whose parents are expanded), and the item after a given one.
    /// </summary>
    public static class TreeViewElementFinder
    {
        public static IEnumerable<StretchingTreeViewItem> FindAll(ItemsControl control, bool visibleOnly)
        {
            if (control == null)
            {
                yield break;
            }

            foreach (var item in control.Items)
            {
                if (control.ItemContainerGenerator.ContainerFromItem(item) is not StretchingTreeViewItem container)
                {
                    continue;
                }

                yield return container;
                if (!visibleOnly || container.IsExpanded)
                {
                    foreach (var child in FindAll(container, visibleOnly))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>The item shown after the given one, or null for the last.</summary>
        public static StretchingTreeViewItem FindNext(StretchingTreeViewItem item, bool visibleOnly)
        {
            if (item == null)
            {
                return null;
            }

            ItemsControl root = item;
            while (ItemsControl.ItemsControlFromItemContainer(root) is ItemsControl parent)
            {
                root = parent;
            }

            var items = FindAll(root, visibleOnly).ToList();
            var index = items.IndexOf(item);
            return index >= 0 && index + 1 < items.Count ? items[index + 1] : null;
        }
    }
}
