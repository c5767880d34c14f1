/*
 * Describes, for COM callers, a rectangle geometry with separate X and Y sizes and a center point,
 * on top of the object-level and shared geometry members. The shared members appear in the same
 * order as in ICMP_PolygonGeometry, and the size and center members follow GetDescription.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("414E4128-ECB1-4D86-8FCE-B21879060C10")]
public interface ICMP_RectGeometry : ICMP_Geometry, ICMP_PCBObject, ICMP_Object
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
    /// <summary>
    /// Width, height and center are each set by their own call, with no single call for the whole
    /// rectangle. GetBoundingRect returns the extent as a TCMP_Rect value.
    /// </summary>
    double GetSizeX();
    void SetSizeX(double argValue);
    double GetSizeY();
    void SetSizeY(double argValue);
    TCMP_Point GetCenterPoint();
    void SetCenterPoint([In] TCMP_Point argValue);
}
