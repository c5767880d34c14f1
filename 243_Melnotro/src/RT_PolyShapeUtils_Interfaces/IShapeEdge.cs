/*
 * COM interface for one edge of an IShape, with start and end points, a read-only edge type, and
 * an int tag that can be read and written.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("E677E76D-4087-422B-83C1-0502775EA92A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeEdge
    {
        TPoint2D GetStartPoint();
        TPoint2D GetEndPoint();
        TShapeEdgeType GetEdgeType();
        int GetTag();

        void SetStartPoint(TPoint2D argValue);
        void SetEndPoint(TPoint2D argValue);
        void SetTag(int argValue);
    }
}
