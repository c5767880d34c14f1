/*
 * Exposes a wipeout's boundary vertices as X/Y coordinates for IAcadRasterImage.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;
    using Teigha.Geometry;

    public class WipeoutWrapper : BaseEntityWrapper, IAcadRasterImage
    {
        private Point3dCollection points;

        public WipeoutWrapper(Wipeout original) : base(original)
        {
            // Vertices are read once here; later calls index into this collection rather than the
            // entity, with short indices from 0 to GetCoordCount()-1.
            points = original.GetVertices();
        }

        public int GetCoordCount()
        {
            return points.Count;
        }

        public double GetCoordX(short argIndex)
        {
            return points[argIndex].X;
        }

        public double GetCoordY(short argIndex)
        {
            return points[argIndex].Y;
        }
    }
}
