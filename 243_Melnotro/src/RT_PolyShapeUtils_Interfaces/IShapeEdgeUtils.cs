/*
 * COM interface of geometry queries on a single edge: bounds, clone, distance, length, closest
 * point, a point at a given distance along the edge, and intersection with another edge.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("C9E4AD01-9AC5-4576-A2C1-4F2C35233C84")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeEdgeUtils
    {
        TRect2D GetEdgeRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeEdge CloneEdge();
        double DistanceToPoint(TPoint2D argPoint);
        double GetEdgeLength();
        TPoint2D GetClosestEdgePoint(TPoint2D argFromPoint);
        TPoint2D GetProjectedPointFromEdgeStart(double argDistanceFromStart);

        /// <summary>
        /// Only two out points exist, so one call can report at most two crossing points along with
        /// the count.
        /// </summary>
        int GetEdgeIntersectionCount([MarshalAs(UnmanagedType.Interface)] IShapeEdge argSecondEdge, out TPoint2D argCrossPoint1, out TPoint2D argCrossPoint2);
    };
}
