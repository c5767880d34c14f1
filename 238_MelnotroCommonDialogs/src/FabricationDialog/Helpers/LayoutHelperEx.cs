using System;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Common.Dialogs.FabricationDialog.Helpers
{
    /// <summary>Walks the visual tree: every element below a root, or the nearest parent of a type.</summary>
    public static class LayoutHelperEx
    {
        /// <summary>Runs <paramref name="action"/> on every framework element below <paramref name="root"/>, the root included.</summary>
        public static void ForEachElement(DependencyObject root, Action<FrameworkElement> action)
        {
            if (root == null)
                return;
            if (root is FrameworkElement element)
                action(element);
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
                ForEachElement(VisualTreeHelper.GetChild(root, i), action);
        }

        /// <summary>The nearest visual (or, outside the visual tree, logical) parent of type <typeparamref name="T"/>; null when there is none.</summary>
        public static T FindParentObject<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : (child is Visual ? VisualTreeHelper.GetParent(child) : null) ?? LogicalTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
                parent = (parent is Visual ? VisualTreeHelper.GetParent(parent) : null) ?? LogicalTreeHelper.GetParent(parent);
            return parent as T;
        }
    }
}
