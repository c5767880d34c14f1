/*
 * Declares the COM interface of a host polygon made of IContour entries: contour storage by index,
 * appending whole polygons, bounding box, area, hit and distance tests, transforms, boolean
 * clipping against another polygon, self-intersection cleanup and tessellation into ITristrips.
 * Coordinates and matrices cross by value as RT_Geometry structs.
 */
using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace PolygonClipper_intf
{
    /// <summary>
    /// The host's polygon: a list of contours (outlines and holes) with a caller's tag.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolygon
    {
        int GetCapacity();
        void SetCapacity(int Value);
        void SetContour(int Index, [MarshalAs(UnmanagedType.Interface)] IContour Value);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContour GetContour(int Index);
        /// <summary>
        /// The tag is an nint, 32 or 64 bits by process, so it can carry a pointer-sized value
        /// unchanged.
        /// </summary>
        nint GetTag();
        void SetTag(nint Value);
        int Count();
        void AddContour([MarshalAs(UnmanagedType.Interface)] IContour Contour);
        void DelContour(int Index);
        void InsertContour(int Index, [MarshalAs(UnmanagedType.Interface)] IContour Contour);
        void AddPoly([MarshalAs(UnmanagedType.Interface)] IPolygon Poly);
        void Clear();
        TRectangle AABB(double AExpansion, [MarshalAs(UnmanagedType.I1)] bool WithHoles);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Touch([MarshalAs(UnmanagedType.Interface)] IPolygon Poly);
        /// <summary>
        /// SolidArea returns a double, unlike IContour.GetSignedArea, which returns a float.
        /// </summary>
        double SolidArea();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon Replicate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PointIn(double HitX, double HitY);
        double DistanceTo(double HitX, double HitY);
        void Transform(TMatrix2D m);
        void RemoveDuplicatesVerteces();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Intersect(TSegment2D ASegment);
        /// <summary>
        /// This polygon (subject) against clip_polygon; the result is a new polygon.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon Clip(PolygonClipperTypes.Tgpc_op operation, [MarshalAs(UnmanagedType.Interface)] IPolygon clip_polygon);
        /// <summary>
        /// As Clip, with the result replacing this polygon's contours.
        /// </summary>
        void ClipInside(PolygonClipperTypes.Tgpc_op operation, [MarshalAs(UnmanagedType.Interface)] IPolygon clip_polygon);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon CleanSelfIntersection();
        /// <summary>
        /// The three BuildTristrips overloads share a name but not a slot: in an IUnknown interface
        /// each overload takes its own vtable entry in declaration order, so the no-argument,
        /// vector and line forms must stay in this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITristrips BuildTristrips();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITristrips BuildTristrips(TVector2D Vec);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITristrips BuildTristrips(TLine2D Direction);
        TRectangle GetBoundingRectangle();
        nint GPCData();
        void RemoveCoincidentVertices(double tolerance);
    }
}
