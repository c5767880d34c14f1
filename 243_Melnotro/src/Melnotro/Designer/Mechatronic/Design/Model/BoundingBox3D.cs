/*
 * Axis-aligned box kept as its minimum and maximum corners; the constructor builds both from six
 * numbers without checking their order.
 */
using System.Windows.Media.Media3D;

namespace Melnotro.Designer.Mechatronic.Design.Model
{
    public class BoundingBox3D
    {
        public Point3D Min { get; set; }

        public Point3D Max { get; set; }

        public BoundingBox3D(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
        {
            Min = new Point3D(minX, minY, minZ);
            Max = new Point3D(maxX, maxY, maxZ);
        }
    }
}
