// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): a plane through a point.
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public class Plane3D
    {
        public Vector3D Normal { get; set; }

        public Point3D Position { get; set; }

        /// <summary>Where the line through the two points meets the plane; null when it runs parallel to it.</summary>
        public Point3D? LineIntersection(Point3D la0, Point3D la1)
        {
            var direction = la1 - la0;
            double denominator = Vector3D.DotProduct(Normal, direction);
            if (System.Math.Abs(denominator) < 1e-12)
                return null;
            double t = Vector3D.DotProduct(Normal, Position - la0) / denominator;
            return la0 + direction * t;
        }
    }
}
