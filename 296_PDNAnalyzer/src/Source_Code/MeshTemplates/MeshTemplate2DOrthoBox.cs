/*
 * Makes a flat rectangle in the z = 0 plane that covers the axis-aligned span between two points,
 * grown by half the width on every side. The four corners are listed in the order of the diagram
 * below and joined by a two-triangle index list. That list is built once and then passed to every
 * Mesh this class creates.
 */
namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Data;
    using PDNAnalyzer.Data.Common;
    using System.Collections.Generic;

    public static class MeshTemplate2DOrthoBox
    {
        /// <summary>
        /// Built lazily by CheckPrecalculatedIndexes and then reused; the same list object is
        /// handed to each new Mesh.
        /// </summary>
        static List<List<int>> precalculatedIndexes = null;

        //====================================================================
        //  Box template
        //  (front view)
        //
        //	 0 _____________________ 1
        //	  |        TOP          |
        //	 3|_____________________|2                                 
        //
        //====================================================================

        public static Mesh Generate(
            Vector3D fromPoint, 
            Vector3D toPoint, 
            double width)
        {
            // Example: from (0,0) to (10,0) with width 2 gives x from -1 to 11 and y from -1 to 1,
            // a 12 by 2 strip. The input Z values are ignored.
            double ext = width * 0.5;
            // Min and Max make the result independent of which point is passed first.
            double xFrom = System.Math.Min(fromPoint.X, toPoint.X) - ext;
            double xTo = System.Math.Max(fromPoint.X, toPoint.X) + ext;
            double yFrom = System.Math.Min(fromPoint.Y, toPoint.Y) - ext;
            double yTo = System.Math.Max(fromPoint.Y, toPoint.Y) + ext;

            List<Vector3D> vertices = new List<Vector3D>();
            vertices.Add(Vector3D.Vec3Create(xFrom, yFrom, 0));
            vertices.Add(Vector3D.Vec3Create(xTo, yFrom, 0));
            vertices.Add(Vector3D.Vec3Create(xTo, yTo, 0));
            vertices.Add(Vector3D.Vec3Create(xFrom, yTo, 0));

            // Runs before the Mesh constructor so the shared index list is never passed as null.
            CheckPrecalculatedIndexes();

            return new Mesh(vertices, precalculatedIndexes);
        }

        //==========================================================
        private static void CheckPrecalculatedIndexes()
        {
            if (precalculatedIndexes != null)
            {
                return;
            }

            precalculatedIndexes = new List<List<int>>(12);

            // Top
            AddQuad(precalculatedIndexes, 0, 1, 2, 3);
        }

        //==========================================================
        private static void AddQuad(
            List<List<int>> indexes, 
            int ind0, 
            int ind1, 
            int ind2, 
            int ind3)
        {
            // Splitting along the 0-2 diagonal gives triangles (0,1,2) and (0,2,3), both wound in
            // the same direction as the corner order.
            AddTriangle(indexes, ind0, ind1, ind2);
            AddTriangle(indexes, ind0, ind2, ind3);
        }

        //==========================================================
        private static void AddTriangle(
            List<List<int>> indexes,
            int ind0,
            int ind1,
            int ind2)
        {
            indexes.Add(new List<int>() { ind0, ind1, ind2 });
        }

    }
}
