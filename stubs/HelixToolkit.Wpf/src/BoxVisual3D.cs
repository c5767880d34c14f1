// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): a box visual.
using System.Windows;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>An axis-aligned box around its center: Length along X, Width along Y, Height along Z.</summary>
    public class BoxVisual3D : ModelVisual3D
    {
        private Point3D center;
        private double length = 1, width = 1, height = 1;
        private Material material, backMaterial;

        public BoxVisual3D()
        {
            Rebuild();
        }

        /// <summary>
        /// These are plain properties that rebuild the whole mesh on each set. Helix Toolkit's
        /// BoxVisual3D uses dependency properties instead, so these here cannot be bound, styled or
        /// animated.
        /// </summary>
        public Point3D Center { get => center; set { center = value; Rebuild(); } }
        public double Length { get => length; set { length = value; Rebuild(); } }
        public double Width { get => width; set { width = value; Rebuild(); } }
        public double Height { get => height; set { height = value; Rebuild(); } }
        public Material Material { get => material; set { material = value; Rebuild(); } }
        public Material BackMaterial { get => backMaterial; set { backMaterial = value; Rebuild(); } }

        private void Rebuild()
        {
            double x0 = center.X - length / 2, x1 = center.X + length / 2;
            double y0 = center.Y - width / 2, y1 = center.Y + width / 2;
            double z0 = center.Z - height / 2, z1 = center.Z + height / 2;
            var c = new[]
            {
                new Point3D(x0, y0, z0), new Point3D(x1, y0, z0), new Point3D(x1, y1, z0), new Point3D(x0, y1, z0),
                new Point3D(x0, y0, z1), new Point3D(x1, y0, z1), new Point3D(x1, y1, z1), new Point3D(x0, y1, z1),
            };
            var builder = new MeshBuilder(false, false);
            int[][] faces = { new[] { 3, 2, 1, 0 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } };
            foreach (var f in faces)
            {
                builder.AddTriangle(c[f[0]], c[f[1]], c[f[2]]);
                builder.AddTriangle(c[f[0]], c[f[2]], c[f[3]]);
            }
            Content = new GeometryModel3D(builder.ToMesh(), material) { BackMaterial = backMaterial };
        }
    }
}
