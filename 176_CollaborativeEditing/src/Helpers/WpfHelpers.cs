using System.Windows;
using System.Windows.Media;

namespace CollaborativeEditing.Helpers
{
    /// <summary>
    /// Visual tree helpers of the panel's views: the element itself or its nearest visual ancestor
    /// of a type.
    /// </summary>
    public static class WpfHelpers
    {
        public static T VisualUpwardSearch<T>(DependencyObject source) where T : DependencyObject
        {
            while (source != null && source is not T)
            {
                source = source is Visual || source is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(source)
                    : LogicalTreeHelper.GetParent(source);
            }

            return source as T;
        }
    }
}
