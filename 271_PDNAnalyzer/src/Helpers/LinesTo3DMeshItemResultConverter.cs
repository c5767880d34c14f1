using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.Helpers;
using System.Collections.Generic;

namespace PDNAnalyzer.Helpers
{
    /// <summary>
    /// Equipotential lines of a 3D (via) mesh item as a mesh (no file of this part held it; written
    /// from its caller beside the 2D converter, as the older analyzer, part 296, draws them): each
    /// segment a tube of 1 mil radius with rounded ends, copied to each extra Z offset given.
    /// Null or no lines give null.
    /// </summary>
    public static class LinesTo3DMeshItemResultConverter
    {
        private const double LineRadius = 1.0;
        private const int LineRadialSegments = 4;
        private const double LineRadialDAngle = System.Math.PI / 2;
        private const int LineRoundSides = 3;
        private const double LineRoundDAngle = System.Math.PI / 6;
        private const int VerticesPerLine = (2 + 2 * LineRoundSides) * LineRadialSegments;

        public static ISynthethicMeshItemResultDataModel Convert(IMeshItemResultDataModel originalChild, List<Line3D> eqlines, params double[] copiesAdditionalZ)
        {
            if (eqlines == null || eqlines.Count == 0)
                return null;

            var mesh = new Mesh();
            foreach (var line in eqlines)
                AddSegment(line, mesh);

            if (copiesAdditionalZ != null && copiesAdditionalZ.Length > 0)
            {
                var copies = new Mesh();
                double previous = 0;
                foreach (var z in copiesAdditionalZ)
                {
                    mesh.TranslateByZ(z - previous);
                    previous = z;
                    copies.Add(mesh);
                }
                mesh = copies;
            }
            return mesh.ToMeshItemResultDataModel(originalChild);
        }

        /// <summary>Rings of the tube from a tip at A out to full radius and back to a tip at B, joined by two triangles a radial step.</summary>
        private static void AddSegment(Line3D line, Mesh mesh)
        {
            var dx = line.PointB.X - line.PointA.X;
            var dy = line.PointB.Y - line.PointA.Y;
            var dz = line.PointB.Z - line.PointA.Z;
            var dxy = dx * dx + dy * dy;
            if (dxy + dz * dz < double.Epsilon)
                return;

            var reference = Vector3D.Vec3Add(line.PointA, dxy > double.Epsilon ? Vector3D.Up : Vector3D.Left);
            var axis = Vector3D.Vec3Sub(line.PointB, line.PointA);
            axis.Normalize();
            var up = Vector3D.Vec3Sub(reference, line.PointA);
            up.Normalize();
            var side = Vector3D.Vec3Cross(up, axis);
            side.Normalize();
            var upPrime = Vector3D.Vec3Cross(side, axis);
            upPrime.Normalize();

            var disc = new Vector3D[LineRadialSegments];
            for (var i = 0; i < LineRadialSegments; i++)
                disc[i] = MathHelper.GetOnDiscPoint(side, upPrime, LineRadius, LineRadialDAngle * i);

            var vertices = new List<Vector3D>(VerticesPerLine);
            for (var i = 0; i < LineRoundSides * 2 + 1; i++)
            {
                var end = i <= LineRoundSides ? line.PointA : line.PointB;
                var radius = System.Math.Sin(LineRoundDAngle * i);
                var along = axis.Scaled(-System.Math.Cos(LineRoundDAngle * i) * LineRadius);
                foreach (var point in disc)
                    vertices.Add(Vector3D.Vec3Add(point.Scaled(radius), along, end));
                if (i == LineRoundSides)
                    foreach (var point in disc)
                        vertices.Add(Vector3D.Vec3Add(point.Scaled(radius), along, line.PointB));
            }

            var triangles = new List<List<int>>();
            for (var ring = 0; ring < 2 * LineRoundSides + 1; ring++)
            {
                var first = ring * LineRadialSegments;
                for (var k = 0; k < LineRadialSegments; k++)
                {
                    var next = (k + 1) % LineRadialSegments;
                    triangles.Add(new List<int> { first + k, first + k + LineRadialSegments, first + next + LineRadialSegments });
                    triangles.Add(new List<int> { first + k, first + next + LineRadialSegments, first + next });
                }
            }
            mesh.Add(vertices, triangles);
        }
    }
}
