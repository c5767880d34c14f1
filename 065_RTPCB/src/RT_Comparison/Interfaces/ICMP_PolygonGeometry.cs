/*
 * Describes, for COM callers, a geometry made of ordered ICMP_ContourGeometry contours that can be
 * read by index, added, created, deleted and cleared. The object-level and shared geometry members
 * come first, in the same order as in ICMP_RectGeometry, and the contour members follow. That
 * order fixes each vtable slot.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B8344F19-2DA4-4829-A24D-07FB065271FF")]
public interface ICMP_PolygonGeometry : ICMP_Geometry, ICMP_PCBObject, ICMP_Object
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHandle();
    void SetHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObjectKind();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetParentObject();
    nint GetTag();
    void SetTag(nint argValue);
    void SetParentObject([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetTopParent();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object Clone();
    void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject);
    ulong GetId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGeometryKind();
    double GetLineWidth();
    void SetLineWidth(double argValue);
    TCMP_Rect GetBoundingRect();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ContourGeometry GetContour(int argIndex);
    int GetContourCount();
    /// <summary>
    /// AddContour takes a contour from the caller and returns nothing. AddNewContour takes nothing
    /// and hands back a contour interface.
    /// </summary>
    void AddContour([In, MarshalAs(UnmanagedType.Interface)] ICMP_ContourGeometry argContour);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ContourGeometry AddNewContour();
    void DeleteContour(int argIndex);
    void ClearAll();
}
