using System.Windows;
using System.Windows.Media;

namespace Melnotro.Comments.UI
{
    /// <summary>An element and the elements above it in the visual tree (the logical tree where it has no visual parent).</summary>
    internal static class VisualTreeExtensionsInternal
    {
        public static IEnumerable<DependencyObject> GetSelfAndAncestors(this DependencyObject element)
        {
            for (var current = element; current != null;
                 current = current is Visual ? VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
                yield return current;
        }
    }
}
