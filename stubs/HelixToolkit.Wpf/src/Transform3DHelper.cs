// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): transform helpers.
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public static class Transform3DHelper
    {
        /// <summary>The first transform, then the second; a missing one is skipped.</summary>
        public static Transform3D CombineTransform(Transform3D t1, Transform3D t2)
        {
            if (t1 == null)
                return t2 ?? Transform3D.Identity;
            if (t2 == null)
                return t1;
            var group = new Transform3DGroup();
            group.Children.Add(t1);
            group.Children.Add(t2);
            return group;
        }
    }
}
