// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): bounds of a visual tree.
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public static class Visual3DHelper
    {
        /// <summary>The bounds of the visual's model and of its children's, through the given transform.</summary>
        public static Rect3D FindBounds(Visual3D visual, Transform3D transform)
        {
            var bounds = Rect3D.Empty;
            var t = Transform3DHelper.CombineTransform(visual.Transform, transform);
            if (visual is ModelVisual3D modelVisual && modelVisual.Content != null)
                bounds.Union(t.TransformBounds(modelVisual.Content.Bounds));
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
            {
                if (VisualTreeHelper.GetChild(visual, i) is Visual3D child)
                    bounds.Union(FindBounds(child, t));
            }
            return bounds;
        }
    }
}
