/*
 * Lets a popup holding a TreeView act as a picker for breadcrumb navigation. Each time the popup
 * opens, it hooks double-clicks on SourceTreeView. When the popup is placed on a Breadcrumb, it
 * also expands the first root item and selects the node whose data matches the breadcrumb's
 * selected item. A double-click rebuilds the root-to-node chain of data items from the tree's
 * containers, hands it to NavigationSource.SetNavigationPath and closes the popup.
 */
using Melnotro.LayerStackManager.UI.Controls.Breadcrumb;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using DevExpress.Mvvm.UI.Interactivity;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    public class BreadcrumbPopupBehavior : Behavior<Popup>
    {
        public static readonly DependencyProperty SourceTreeViewProperty = DependencyProperty.Register(
            nameof(SourceTreeView),
            typeof(TreeView),
            typeof(BreadcrumbPopupBehavior),
            new PropertyMetadata(null));

        public static readonly DependencyProperty NavigationSourceProperty = DependencyProperty.Register(
            nameof(NavigationSource),
            typeof(INavigationSource),
            typeof(BreadcrumbPopupBehavior),
            new PropertyMetadata(null));

        public INavigationSource NavigationSource
        {
            get => (INavigationSource)GetValue(NavigationSourceProperty);
            set => SetValue(NavigationSourceProperty, value);
        }

        public TreeView SourceTreeView
        {
            get { return (TreeView)GetValue(SourceTreeViewProperty); }
            set { SetValue(SourceTreeViewProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Opened += OnPopupOpened;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Opened -= OnPopupOpened;

            base.OnDetaching();
        }

        private void OnPopupOpened(object sender, System.EventArgs e)
        {
            if (SourceTreeView == null)
                return;

            SourceTreeView.PreviewMouseDoubleClick -= OnMouseDoubleClick; // remove previous if some
            SourceTreeView.PreviewMouseDoubleClick += OnMouseDoubleClick;

            if (AssociatedObject.PlacementTarget is Breadcrumb breadcrumb)
            {
                // Only the container at index 0 is searched. It is null until the tree has
                // generated it, and the search then returns at once.
                var rootItem = SourceTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
                rootItem?.ExpandSubtree();

                TrySelectItemInTree(rootItem, breadcrumb.SelectedItem);
            }
        }

        /// <summary>
        /// Depth-first search that compares each container's DataContext with the target through
        /// Equals and stops at the first match. Child containers that have not been generated come
        /// back null and end that branch.
        /// </summary>
        private bool TrySelectItemInTree(TreeViewItem item, object itemToSelect)
        {
            if (item == null)
                return false;
            if (Equals(item.DataContext, itemToSelect))
            {
                item.IsSelected = true;
                return true;
            }

            foreach (var subItem in item.Items)
            {
                var childItem = item.ItemContainerGenerator.ContainerFromItem(subItem) as TreeViewItem;                

                if (TrySelectItemInTree(childItem, itemToSelect))
                    return true;
            }

            return false;
        }
        
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedContainer and ParentTreeViewItem are read by reflection, including
            // non-public members.
            var selectedContainer = GetPropertyValue<TreeViewItem>(SourceTreeView, "SelectedContainer");

            if (selectedContainer != null)
            {
                // Each step up inserts at the front, so for node C under B under root A the list
                // ends as [A, B, C].
                var path = new List<object>();
                path.Insert(0, selectedContainer.DataContext);

                while (selectedContainer != null)
                {
                    selectedContainer = GetPropertyValue<TreeViewItem>(selectedContainer, "ParentTreeViewItem");
                    if (selectedContainer != null)
                        path.Insert(0, selectedContainer.DataContext);
                }

                if (path.Count > 0)
                {
                    NavigationSource?.SetNavigationPath(path.ToList());
                }
            }

            // The popup closes on every double-click in the tree, including when no container is
            // selected.
            AssociatedObject.IsOpen = false;
        }

        private T GetPropertyValue<T>(object source, string propertyName) where T : class
        {
            PropertyInfo property = source.GetType().GetProperty(propertyName,
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // Null comes back both when no property of that name exists and when its value is not
            // a T.
            return property == null ? null : property.GetValue(source, null) as T;
        }
    }
}
