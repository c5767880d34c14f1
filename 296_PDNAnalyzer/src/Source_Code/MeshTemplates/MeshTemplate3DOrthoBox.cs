namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Data.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Box along the axes that spans two points and is widened by half the width on every side,
    /// in Z too (no file of this part held it; written from its callers, after the flat
    /// MeshTemplate2DOrthoBox): eight corners, six faces of two triangles each.
    /// </summary>
    public static class MeshTemplate3DOrthoBox
    {
        static List<List<int>> precalculatedIndexes = null;

        //====================================================================
        //  Box template: bottom 0-1-2-3, top 4-5-6-7 (4 above 0)
        //====================================================================

        public static Mesh Generate(Vector3D fromPoint, Vector3D toPoint, double width)
        {
            double ext = width * 0.5;
            double xFrom = System.Math.Min(fromPoint.X, toPoint.X) - ext;
            double xTo = System.Math.Max(fromPoint.X, toPoint.X) + ext;
            double yFrom = System.Math.Min(fromPoint.Y, toPoint.Y) - ext;
            double yTo = System.Math.Max(fromPoint.Y, toPoint.Y) + ext;
            double zFrom = System.Math.Min(fromPoint.Z, toPoint.Z) - ext;
            double zTo = System.Math.Max(fromPoint.Z, toPoint.Z) + ext;

            List<Vector3D> vertices = new List<Vector3D>();
            vertices.Add(Vector3D.Vec3Create(xFrom, yFrom, zFrom));
            vertices.Add(Vector3D.Vec3Create(xTo, yFrom, zFrom));
            vertices.Add(Vector3D.Vec3Create(xTo, yTo, zFrom));
            vertices.Add(Vector3D.Vec3Create(xFrom, yTo, zFrom));
            vertices.Add(Vector3D.Vec3Create(xFrom, yFrom, zTo));
            vertices.Add(Vector3D.Vec3Create(xTo, yFrom, zTo));
            vertices.Add(Vector3D.Vec3Create(xTo, yTo, zTo));
            vertices.Add(Vector3D.Vec3Create(xFrom, yTo, zTo));

            lock (typeof(MeshTemplate3DOrthoBox))
            {
                if (precalculatedIndexes == null)
                {
                    var indexes = new List<List<int>>(12);
                    AddQuad(indexes, 3, 2, 1, 0); // bottom
                    AddQuad(indexes, 4, 5, 6, 7); // top
                    AddQuad(indexes, 0, 1, 5, 4); // front
                    AddQuad(indexes, 1, 2, 6, 5); // right
                    AddQuad(indexes, 2, 3, 7, 6); // back
                    AddQuad(indexes, 3, 0, 4, 7); // left
                    precalculatedIndexes = indexes;
                }
            }

            return new Mesh(vertices, precalculatedIndexes);
        }

        private static void AddQuad(List<List<int>> indexes, int ind0, int ind1, int ind2, int ind3)
        {
            indexes.Add(new List<int>() { ind0, ind1, ind2 });
            indexes.Add(new List<int>() { ind0, ind2, ind3 });
        }
    }
}
