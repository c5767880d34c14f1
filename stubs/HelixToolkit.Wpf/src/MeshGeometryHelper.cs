// Stand-in for HelixToolkit.Wpf (see the README's stand-ins table): mesh normals.
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    public static class MeshGeometryHelper
    {
        /// <summary>Each position's normal: the sum of the normals of the triangles that use it, normalized.</summary>
        public static Vector3DCollection CalculateNormals(MeshGeometry3D mesh)
        {
            var normals = new Vector3D[mesh.Positions.Count];
            for (int i = 0; i + 2 < mesh.TriangleIndices.Count; i += 3)
            {
                int i0 = mesh.TriangleIndices[i], i1 = mesh.TriangleIndices[i + 1], i2 = mesh.TriangleIndices[i + 2];
                var p0 = mesh.Positions[i0];
                var normal = Vector3D.CrossProduct(mesh.Positions[i1] - p0, mesh.Positions[i2] - p0);
                normals[i0] += normal;
                normals[i1] += normal;
                normals[i2] += normal;
            }
            for (int i = 0; i < normals.Length; i++)
                normals[i].Normalize();
            return new Vector3DCollection(normals);
        }
    }
}
