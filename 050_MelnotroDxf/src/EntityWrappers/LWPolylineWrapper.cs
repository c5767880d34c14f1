/*
 * Gives IAcadLWPolyline indexed access to a lightweight polyline's vertices, bulges, widths and
 * closed flag; every index runs from 0 to GetCoordCount()-1.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class LWPolylineWrapper : BaseEntityWrapper, IAcadLWPolyline
    {
        private Polyline original;

        public LWPolylineWrapper(Polyline original) : base(original)
        {
            this.original = original;
        }

        /// <summary>
        /// Bulge of the segment that starts at this vertex: 0 is straight and 1 is a half circle;
        /// on a closed polyline, the last vertex's segment runs back to the first.
        /// </summary>
        public double GetBulge(int argIndex)
        {
            return original.GetBulgeAt(argIndex);
        }

        public bool GetClosed()
        {
            return original.Closed;
        }

        public int GetCoordCount()
        {
            return original.NumberOfVertices;
        }

        public double GetCoordX(int argIndex)
        {
            return original.GetPoint2dAt(argIndex).X;
        }

        public double GetCoordY(int argIndex)
        {
            return original.GetPoint2dAt(argIndex).Y;
        }

        public double GetEndWidth(int argIndex)
        {
            return original.GetEndWidthAt(argIndex);
        }

        public double GetStartWidth(int argIndex)
        {
            return original.GetStartWidthAt(argIndex);
        }
    }
}
