/*
 * Walks the WPF visual tree through VisualTreeHelper. Two methods climb from an element to find an
 * ancestor. Two descend depth-first and append matches to a list the caller supplies, which is
 * never cleared.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.UI.Extensions;

public static class VisualHierarchyHelper
{
    public static T FindParent<T>(DependencyObject child)
        where T : DependencyObject
    {
        // The search starts at the parent, so the child itself is never returned; the result is
        // the nearest matching ancestor, or null at the root.
        var parentObject = VisualTreeHelper.GetParent(child);

        if (parentObject == null)
            return default;

        if (parentObject is T parent)
            return parent;

        return FindParent<T>(parentObject);
    }

    public static T FindParentByName<T>(DependencyObject child, string name)
        where T : FrameworkElement
    {
        var parentObject = VisualTreeHelper.GetParent(child);

        //we've reached the end of the tree
        if (parentObject == null)
            return null;

        // An ancestor of type T with a different name is skipped and the climb continues.
        if (parentObject is T parent && parent.Name == name)
            return parent;

        return FindParentByName<T>(parentObject, name);
    }

    public static void GetChildrenOfType<T>(DependencyObject parent, List<T> items)
        where T : DependencyObject
    {
        if (parent == null)
            return;

        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);

            // A matching element is collected but not searched further, so matches nested inside
            // it are left out.
            if (child is T result)
            {
                items.Add(result);
            }
            else
            {
                GetChildrenOfType(child, items);
            }
        }
    }

    public static void GetChildrenByName<T>(this DependencyObject parent, string name, List<T> items)
        where T : FrameworkElement
    {
        if (parent == null)
            return;

        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);

            // As above, a matched element's own subtree is not searched.
            if (child is T element && element.Name == name)
            {
                items.Add(element);
            }
            else
            {
                GetChildrenByName(child, name, items);
            }
        }
    }
}
