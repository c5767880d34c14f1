/*
 * Declares the COM interface of a contour held by the host: capacity and vertex storage, reading
 * and editing vertices by index, appending arcs and other contours, geometric queries, copying,
 * reversing and transforming. RT_Geometry values such as TPoint2D, TSegment2D and TMatrix2D cross
 * by value, so their layouts must match the native records. GPCData returns a pointer-sized handle
 * as nint.
 */
using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace PolygonClipper_intf
{
    /// <summary>
    /// The host's contour: a closed ring of vertices, an outline or (Hole non-zero) a hole.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContour
    {
        int GetCapacity();
        void SetCapacity(int Value);
        void SetVertex(int Index, TPoint2D Value);
        TPoint2D GetVertex(int Index);
        int GetHole();
        void SetHole(int Value);
        int WrapIndex(int Index);
        int Count();
        /// <summary>
        /// SkipClosingVertex: a vertex equal to the first one is not added again.
        /// </summary>
        void AddVertex(TPoint2D Vertex, [MarshalAs(UnmanagedType.I1)] bool SkipClosingVertex);
        void AddArc(TPoint2D Center, double Radius, double StartAngle, double EndAngle, double ArcApprox, PolygonClipperTypes.TArcTessBounds TessBounds);
        void DeleteVertex(int Index);
        void InsertVertex(int Index, TPoint2D Vertex);
        void AddCountour([MarshalAs(UnmanagedType.Interface)] IContour Cntr);
        void Clear();
        TSegment2D Segment(int Index);
        TRectangle AABB(double AExpansion);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContour Replicate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCW();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PointIn(double HitX, double HitY);
        void Reverse();
        void Transform(TMatrix2D m);
        void RemoveDuplicatesVerteces();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Intersect(TSegment2D ASegment);
        /// <summary>
        /// Area and perimeter come back as float, single precision, while vertices use the double
        /// coordinates of TPoint2D, so these results keep fewer significant digits.
        /// </summary>
        float GetSignedArea();
        float GetPerimeter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool BoundingRectangleValid();
        nint GPCData();
    }
}
