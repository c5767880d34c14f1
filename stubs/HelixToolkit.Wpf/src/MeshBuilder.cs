// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): the triangle mesh builder.
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// Collects triangles (positions and indices, with normals when asked) and makes a mesh of them.
    /// </summary>
    public class MeshBuilder
    {
        private readonly List<Point3D> positions = new List<Point3D>();
        private readonly List<int> triangleIndices = new List<int>();
        private readonly List<Vector3D> normals;

        /// <summary>
        /// The last two arguments are ignored, so no texture coordinates or tangents are ever made.
        /// Helix Toolkit's builder fills TextureCoordinates when generateTextureCoordinates is
        /// true.
        /// </summary>
        public MeshBuilder(bool generateNormals = true, bool generateTextureCoordinates = true, bool generateTangents = false)
        {
            if (generateNormals)
                normals = new List<Vector3D>();
        }

        public void AddTriangle(Point3D p0, Point3D p1, Point3D p2)
        {
            int index = positions.Count;
            positions.Add(p0);
            positions.Add(p1);
            positions.Add(p2);
            if (normals != null)
            {
                var normal = Vector3D.CrossProduct(p1 - p0, p2 - p0);
                normal.Normalize();
                normals.Add(normal);
                normals.Add(normal);
                normals.Add(normal);
            }
            triangleIndices.Add(index);
            triangleIndices.Add(index + 1);
            triangleIndices.Add(index + 2);
        }

        /// <summary>Adds the triangles of another mesh.</summary>
        public void Append(MeshGeometry3D mesh)
        {
            if (mesh == null)
                return;
            int offset = positions.Count;
            positions.AddRange(mesh.Positions);
            if (normals != null)
            {
                if (mesh.Normals != null && mesh.Normals.Count == mesh.Positions.Count)
                    normals.AddRange(mesh.Normals);
                else
                    normals.AddRange(MeshGeometryHelper.CalculateNormals(mesh));
            }
            foreach (var index in mesh.TriangleIndices)
                triangleIndices.Add(index + offset);
        }

        public MeshGeometry3D ToMesh(bool freeze = false)
        {
            var mesh = new MeshGeometry3D
            {
                Positions = new Point3DCollection(positions),
                TriangleIndices = new System.Windows.Media.Int32Collection(triangleIndices),
            };
            if (normals != null)
                mesh.Normals = new Vector3DCollection(normals);
            if (freeze)
                mesh.Freeze();
            return mesh;
        }
    }
}
