using System;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Comments.UI.Utilities
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// Returns the same that LINQ's FirstOrDefault().
        /// Enumerates all child elements in the visual tree recursively until it finds a child of the given type and exeutes the predicate.
        /// </summary>
        /// <param name="predicate">
        /// Recieves the current element and on processing returns true from the predicate will stop the enumeration.
        /// </param>
        public static T FindFirstChild<T>(
            this FrameworkElement element, Func<T, bool> predicate)
            where T : FrameworkElement
        {
            // Breadth-first order: all direct children are tested before any grandchild. Children
            // that are not FrameworkElement are stored as null and never descended into.
            int childrenCount = VisualTreeHelper.GetChildrenCount(element);
            var children = new FrameworkElement[childrenCount];
            for (int i = 0; i < childrenCount; ++i)
            {
                var child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
                children[i] = child;
                if (child is T t)
                {
                    // A null predicate accepts the first element of type T.
                    if (predicate == null || predicate(t))
                    {
                        return t;
                    }
                }
            }

            for (int i = 0; i < childrenCount; ++i)
            {
                if (children[i] != null)
                {
                    var c = FindFirstChild(children[i], predicate);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the same that LINQ's FirstOrDefault().
        /// Enumerates all child elements in the visual tree recursively until it finds a child of the given type.
        /// Do not use for elements with many children.
        /// </summary>
        public static T FindFirstChild<T>(
            this FrameworkElement element)
            where T : FrameworkElement
        {
            return element.FindFirstChild<T>(null);
        }
    }
}
