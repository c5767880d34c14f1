using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Helpers
{
    /// <summary>Layout helpers for elements placed inside another.</summary>
    public static class VisualExtensions
    {
        /// <summary>The element's bounds in the coordinates of an ancestor it is shown in.</summary>
        public static Rect GetBounds(this FrameworkElement element, Visual ancestor) =>
            element.TransformToAncestor(ancestor).TransformBounds(new Rect(element.RenderSize));
    }
}
