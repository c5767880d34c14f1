using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>Walks an element's visual parents.</summary>
    public static class VisualTreeExtensions
    {
        /// <summary>The nearest visual parent of the given type, or null when none is.</summary>
        public static T GetVisualAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = element == null ? null : VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T match)
                {
                    return match;
                }
            }

            return null;
        }
    }
}
