/*
 * Exposes a hatch's boundary loops for IAcadHatch, turning each loop into a list of bulge
 * vertices.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;
    using Tools;

    public class HatchWrapper : BaseEntityWrapper, IAcadHatch
    {
        private readonly Hatch original;

        public HatchWrapper(Hatch original) : base(original)
        {
            this.original = original;
        }

        public int GetNumberOfLoops()
        {
            return original.NumberOfLoops;
        }

        public IBulgeVertexList GetLoop(int argIndex)
        {
            HatchLoop loop = original.GetLoopAt(argIndex);
            if (loop.IsPolyline)
            {
                return new BulgeVertexList(loop.Polyline);
            }

            // A loop made of edges is flattened to the first edge's start and then each edge's
            // end, all with bulge 0, so arcs become chords; three lines A-B, B-C and C-A give A,
            // B, C, A, and a loop with no edges gives an empty list.
            BulgeVertexCollection polylineVertices = new BulgeVertexCollection();
            if (loop.Curves.Count > 0)
            {
                polylineVertices.Add(new BulgeVertex(loop.Curves[0].StartPoint, 0));
            }

            for (int i = 0; i < loop.Curves.Count; i++)
            {
                polylineVertices.Add(new BulgeVertex(loop.Curves[i].EndPoint, 0));
            }

            return new BulgeVertexList(polylineVertices);
        }
    }
}
