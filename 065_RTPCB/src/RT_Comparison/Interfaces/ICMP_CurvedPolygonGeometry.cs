/*
 * Declares the COM contract for a polygon held as an indexed set of curved contours. Callers read
 * it through GetContour and GetContourCount, and change it with the add, delete and clear members.
 * The generic members come first and are repeated so that this interface's own vtable carries them
 * in a fixed order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    [ComVisible(true),
    Guid("BD2CFF02-8469-412A-9FC3-21DCDD328B88"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_CurvedPolygonGeometry : ICMP_Geometry, ICMP_PCBObject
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
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_CurvedContourGeometry GetContour(int argIndex);
        int GetContourCount();

        void AddContour([In, MarshalAs(UnmanagedType.Interface)]ICMP_CurvedContourGeometry argContour);
        /// <summary>
        /// Unlike AddContour, which takes a contour as input, AddNewContour takes no argument and
        /// returns a contour interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_CurvedContourGeometry AddNewContour();
        /// <summary>
        /// Takes an index like GetContour does; pair it with GetContourCount to stay in range.
        /// </summary>
        void DeleteContour(int argIndex);
        void ClearAll();
    }
}
