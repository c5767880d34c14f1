/*
 * Walks up from an element to the nearest ancestor of type T. At each step it takes the
 * visual-tree parent, or FrameworkElement.Parent when there is none. It recurses until it finds a
 * match or no parent is left, and then returns null.
 */
using System.Windows;
using System.Windows.Media;

namespace ConstraintsManager.UI.Helpers
{
    public static class VisualTreeHelperEx
    {
        /// <summary>
        /// The search starts at the parent, so the child itself is never returned even when it is a
        /// T.
        /// </summary>
        public static T? FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            var parentObject = (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
                ? VisualTreeHelper.GetParent(child)
                : null;
            // Elements that are not Visual or Visual3D, or that have no visual parent, use the
            // logical parent; any other DependencyObject ends the search.
            if (parentObject == null)
            {
                var element = child as FrameworkElement;
                if (element != null)
                {
                    parentObject = element.Parent;
                    if (parentObject == null)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }


            //check if the parent matches the type we're looking for
            if (parentObject is T parent)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return FindParent<T>(parentObject);
            }
        }
    }
}
