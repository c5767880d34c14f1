/*
 * Declares the COM contract for a contour made of a point list, with flags for whether it is
 * closed and whether it is a hole. The generic object and geometry members are declared again
 * ahead of the contour-specific ones, because this interface's vtable includes only what is listed
 * here, in this order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    [ComVisible(true),
    Guid("07D63716-4C27-4CBC-8343-3F1A20B7039C"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ContourGeometry : ICMP_Geometry, ICMP_PCBObject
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
        /// The point list comes back as a COM interface reference, and the runtime callable wrapper
        /// holds it until it is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_PointList GetPoints();
        [return: MarshalAs(UnmanagedType.I1)]bool GetIsHole();
        void SetIsHole([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]bool GetIsClosed();
        void SetIsClosed([MarshalAs(UnmanagedType.I1)]bool argValue);
    }
}
