/*
 * Gives IAcadPolyline indexed access to an old-style 2D polyline whose vertices are separate
 * objects, found by walking the vertex ids in order.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using System;
    using Teigha.DatabaseServices;

    public class Polyline2dWrapper : BaseEntityWrapper, IAcadPolyline
    {
        private Polyline2d original;

        public Polyline2dWrapper(Polyline2d original) : base(original)
        {
            this.original = original;
        }

        public bool GetClosed()
        {
            return original.Closed;
        }

        public double GetConstantWidth()
        {
            return original.ConstantWidth;
        }

        /// <summary>
        /// Walks every vertex id on each call.
        /// </summary>
        public int GetCoordCount()
        {
            int counter = 0;
            foreach (ObjectId id in original)
            {
                counter++;
            }

            return counter;
        }

        public double GetCoordX(int argIndex)
        {
            return GetVertex(argIndex).Position.X;
        }

        public double GetCoordY(int argIndex)
        {
            return GetVertex(argIndex).Position.Y;
        }

        public double GetStartWidth(int argIndex)
        {
            return GetVertex(argIndex).StartWidth;
        }

        public double GetBulge(int argIndex)
        {
            return GetVertex(argIndex).Bulge;
        }

        /// <summary>
        /// Scans linearly from the first vertex, so reading all n vertices costs about n squared
        /// steps. An index past the end, or a negative one, runs the loop out and throws; for
        /// example, 3 vertices with index 5 give "Points count: 3; index: 5".
        /// </summary>
        private Vertex2d GetVertex(int argIndex)
        {
            int i = 0;
            foreach (ObjectId vert in original)
            {
                if (i == argIndex)
                {
                    return (Vertex2d)vert.GetObject(OpenMode.ForRead);
                }
                i++;
            }

            throw new IndexOutOfRangeException($"Points count: {i}; index: {argIndex}");
        }
    }
}
