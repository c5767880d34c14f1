using System;
using System.Collections.Generic;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.MeshTemplates
{
    /// <summary>
    /// Corner brackets around a bound box (the highlight of a violation's bounds): two bars a corner,
    /// each running inward along an edge, 30% of the side long and at most DefLineLength. Written
    /// after 296's 2D template, on 237's mesh types; the 2D bars are flat rectangles at Z = 0.
    /// </summary>
    public static class MeshTemplate2DBoundsRect
    {
        public const double DefLineLength = 70;

        public static Mesh Generate(BoundingBox boundBox, double lineWidth) => BoundsRectBars.Generate(boundBox, lineWidth, false);
    }

    /// <summary>
    /// The corner brackets of <see cref="MeshTemplate2DBoundsRect"/> as boxes as high as they are
    /// wide, at the box's heights (the 3D view's highlight).
    /// </summary>
    public static class MeshTemplate3DBoundsRect
    {
        public static Mesh Generate(BoundingBox boundBox, double lineWidth) => BoundsRectBars.Generate(boundBox, lineWidth, true);
    }

    internal static class BoundsRectBars
    {
        public static Mesh Generate(BoundingBox boundBox, double lineWidth, bool is3D)
        {
            double lengthX = Math.Min(MeshTemplate2DBoundsRect.DefLineLength, boundBox.DimensionX.Size * 0.3);
            double lengthY = Math.Min(MeshTemplate2DBoundsRect.DefLineLength, boundBox.DimensionY.Size * 0.3);
            var corners = new[]
            {
                (x: boundBox.DimensionX.Min, y: boundBox.DimensionY.Min, z: boundBox.DimensionZ.Min, dx: lengthX, dy: lengthY),
                (x: boundBox.DimensionX.Max, y: boundBox.DimensionY.Min, z: boundBox.DimensionZ.Max, dx: -lengthX, dy: lengthY),
                (x: boundBox.DimensionX.Max, y: boundBox.DimensionY.Max, z: boundBox.DimensionZ.Max, dx: -lengthX, dy: -lengthY),
                (x: boundBox.DimensionX.Min, y: boundBox.DimensionY.Max, z: boundBox.DimensionZ.Min, dx: lengthX, dy: -lengthY),
            };

            var mesh = new Mesh();
            foreach (var c in corners)
            {
                mesh.Add(Bar(c.x, c.y, c.x + c.dx, c.y, is3D ? c.z : 0, lineWidth, is3D));
                mesh.Add(Bar(c.x, c.y, c.x, c.y + c.dy, is3D ? c.z : 0, lineWidth, is3D));
            }

            return mesh;
        }

        // A bar between two points widened by half the width on every side: a rectangle, or a box
        // of that height centred on z.
        private static Mesh Bar(double x1, double y1, double x2, double y2, double z, double width, bool is3D)
        {
            double ext = width * 0.5;
            double xFrom = Math.Min(x1, x2) - ext, xTo = Math.Max(x1, x2) + ext;
            double yFrom = Math.Min(y1, y2) - ext, yTo = Math.Max(y1, y2) + ext;
            var vertices = new List<Vector3D>();
            foreach (var h in is3D ? new[] { z - ext, z + ext } : new[] { z })
            {
                vertices.Add(Vector3D.Vec3Create(xFrom, yFrom, h));
                vertices.Add(Vector3D.Vec3Create(xTo, yFrom, h));
                vertices.Add(Vector3D.Vec3Create(xTo, yTo, h));
                vertices.Add(Vector3D.Vec3Create(xFrom, yTo, h));
            }

            var quads = is3D
                ? new[] { new[] { 4, 5, 6, 7 }, new[] { 3, 2, 1, 0 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 } }
                : new[] { new[] { 0, 1, 2, 3 } };
            var indexes = new List<List<int>>();
            foreach (var q in quads)
            {
                indexes.Add(new List<int> { q[0], q[1], q[2] });
                indexes.Add(new List<int> { q[0], q[2], q[3] });
            }

            return new Mesh(vertices, indexes);
        }
    }
}
