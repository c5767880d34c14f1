/*
 * Declares the COM contract for a contour built from segment geometries rather than plain points,
 * with the same closed and hole flags as ICMP_ContourGeometry. The generic object and geometry
 * members are repeated first, because a .NET COM vtable contains only what this interface
 * declares, in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    [ComVisible(true),
    Guid("B0895473-549B-4811-9C49-837D55D6CA29"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_CurvedContourGeometry : ICMP_Geometry, ICMP_PCBObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]string GetHandle();
        void SetHandle([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]string GetObjectKind();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetParentObject();
        System.IntPtr GetTag();
        void SetTag(System.IntPtr argValue);
        void SetParentObject([In, MarshalAs(UnmanagedType.Interface)]ICMP_Object argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetTopParent();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object Clone();
        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)]ICMP_Object argSourceObject);
        ulong GetId();
        [return: MarshalAs(UnmanagedType.BStr)]string GetGeometryKind();
        double GetLineWidth();
        void SetLineWidth(double argValue);
        TCMP_Rect GetBoundingRect();
        [return: MarshalAs(UnmanagedType.BStr)]string GetDescription();
        /// <summary>
        /// This is the only slot that differs from ICMP_ContourGeometry: GetSegments replaces
        /// GetPoints, so every other slot lines up between the two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_SegmentGeometryList GetSegments();
        [return: MarshalAs(UnmanagedType.I1)]bool GetIsHole();
        void SetIsHole([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]bool GetIsClosed();
        void SetIsClosed([MarshalAs(UnmanagedType.I1)]bool argValue);
    }
}
