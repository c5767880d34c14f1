/*
 * Tree view item that, once loaded, turns its template's three-column root Grid into two columns
 * with a star-width second column. Its child containers are the same type, so nested levels
 * stretch too.
 */
using System.Windows;
using System.Windows.Controls;

namespace ConstraintsManager.UI.Controls.TreeViews
{
    public class StretchingTreeViewItem : TreeViewItem
    {
        public StretchingTreeViewItem()
        {
            Loaded += StretchingTreeViewItem_Loaded;
        }

        private void StretchingTreeViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            // After the first run the Grid has two columns, so a repeated Loaded event changes
            // nothing; other layouts are left untouched.
            if (VisualChildrenCount > 0 &&
                GetVisualChild(0) is Grid grid &&
                grid.ColumnDefinitions.Count == 3)
            {
                grid.ColumnDefinitions.RemoveAt(2);
                grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
            }
        }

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
