/*
 * Looks through an element's descendants, depth first, for an element of a given type whose Name
 * equals a given string.
 */
using System.Windows;
using System.Windows.Media;

namespace ConstraintsManager.UI.Helpers
{
    /// <summary>
    /// Finds a named element of a type below an element in the visual tree.
    /// </summary>
    internal static class VisualTreeSearch
    {
        /// <summary>
        /// Visits the children in index order and descends into each one before moving to the next,
        /// so the first match in pre-order is returned. A null parent, or no match, gives null.
        /// </summary>
        public static T FindChildByName<T>(this DependencyObject parent, string name)
            where T : FrameworkElement
        {
            if (parent == null)
            {
                return null;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // The name comparison is exact and case-sensitive. A child of the right type with
                // another name is still searched below.
                if (child is T element && element.Name == name)
                {
                    return element;
                }

                var found = FindChildByName<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
