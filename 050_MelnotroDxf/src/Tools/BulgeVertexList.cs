namespace Melnotro.Dxf.Tools
{
    using RT_ExpImpDxf;

    using DB = Teigha.DatabaseServices;
    using GE = Teigha.Geometry;

    /// <summary>
    /// The bulge vertex list.
    /// </summary>
    internal class BulgeVertexList : IBulgeVertexList
    {
        /// <summary>
        /// The original.
        /// </summary>
        private readonly DB.BulgeVertexCollection original;

        /// <summary>
        /// Initializes a new instance of the <see cref="BulgeVertexList"/> class.
        /// </summary>
        /// <param name="original">The original.</param>
        public BulgeVertexList(DB.BulgeVertexCollection original)
        {
            // The collection is held, not copied, so later changes to it show through every
            // getter.
            this.original = original;
        }

        /// <summary>
        /// The get bulge.
        /// </summary>
        /// <param name="argIndex">The arg index.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetBulge(int argIndex)
        {
            // Indexes straight into the collection; an index outside 0..Count-1 is not checked
            // here.
            return this.original[argIndex].Bulge;
        }

        /// <summary>
        /// The get count.
        /// </summary>
        /// <returns>The <see cref="int"/>.</returns>
        public int GetCount()
        {
            // Count of vertices, which is also the exclusive upper bound for the index passed to
            // the getters.
            return this.original.Count;
        }

        /// <summary>
        /// The get x.
        /// </summary>
        /// <param name="argIndex">The arg index.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetX(int argIndex)
        {
            // Only X and Y are exposed; the vertex is a 2D point with no elevation.
            return this.original[argIndex].Vertex.X;
        }

        /// <summary>
        /// The get y.
        /// </summary>
        /// <param name="argIndex">The arg index.</param>
        /// <returns>The <see cref="double"/>.</returns>
        public double GetY(int argIndex)
        {
            return this.original[argIndex].Vertex.Y;
        }
    }
}
