using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf
{
    public static class DependencyObjectHelper
    {
        /// <summary>The nearest ancestor of <paramref name="child"/> in the visual tree that is a <typeparamref name="T"/>; null when there is none.</summary>
        public static T FindVisualParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = GetParent(child);
            while (parent != null && !(parent is T))
                parent = GetParent(parent);
            return (T)parent;
        }

        /// <summary>
        /// The nearest ancestor that is a <typeparamref name="T"/> named <paramref name="name"/> (any
        /// name when it is null or empty); null when there is none.
        /// </summary>
        public static T FindParent<T>(this DependencyObject child, string name = null) where T : FrameworkElement
        {
            var parent = child.FindVisualParent<T>();
            while (parent != null && !string.IsNullOrEmpty(name) && parent.Name != name)
                parent = parent.FindVisualParent<T>();
            return parent;
        }

        /// <summary>The first descendant, depth first, that is a <typeparamref name="T"/> named <paramref name="name"/>; null when there is none.</summary>
        public static T GetDescendantByTypeAndName<T>(this DependencyObject parent, string name) where T : FrameworkElement
        {
            foreach (var match in parent.FindVisualChildren<T>(element => element.Name == name, _ => true))
                return match;
            return null;
        }

        // Content elements (a hyperlink in a text block) are no visuals; their parent is the logical one.
        private static DependencyObject GetParent(DependencyObject element) =>
            element == null ? null
            : element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element)
            : LogicalTreeHelper.GetParent(element);

        /// <summary>Every descendant of <paramref name="parent"/> in the visual tree that is a <typeparamref name="T"/>, depth first.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            return FindVisualChildren<T>(parent, _ => true, _ => true);
        }

        /// <summary>
        /// The descendants of <paramref name="parent"/> that are <typeparamref name="T"/> and pass
        /// <paramref name="filter"/>, depth first; the search goes below an element only when
        /// <paramref name="acceptChildren"/> accepts it. A null parent has no children.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent, Func<T, bool> filter,
            Func<DependencyObject, bool> acceptChildren) where T : DependencyObject
        {
            if (parent == null)
                yield break;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T match && filter(match))
                    yield return match;
                if (acceptChildren(child))
                {
                    foreach (var descendant in FindVisualChildren(child, filter, acceptChildren))
                        yield return descendant;
                }
            }
        }
    }
}
