/*
 * Declares the COM vtable for a straight segment geometry. The shared object and geometry members
 * come first, redeclared in base order, followed by a getter and setter pair for the start point
 * and another for the end point. The segment list in this document hands out and accepts objects
 * through this interface.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EEA64736-3B13-4337-9537-00CBD18581BC")]
public interface ICMP_SegmentGeometry : ICMP_Geometry, ICMP_PCBObject, ICMP_Object
{
    /// <summary>
    /// Strings cross the boundary as BSTRs, which the interop marshaler converts to and from
    /// managed strings on each call.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetHandle();

    new void SetHandle([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetObjectKind();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object GetParentObject();

    new nint GetTag();

    new void SetTag(nint argValue);

    new void SetParentObject([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Object argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object GetTopParent();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object Clone();

    new void CopyFrom([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Object argSourceObject);

    new ulong GetId();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetGeometryKind();

    new double GetLineWidth();

    new void SetLineWidth(double argValue);

    new TCMP_Rect GetBoundingRect();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetDescription();

    /// <summary>
    /// The endpoints follow every inherited slot. The [In] attribute means a point passed to a
    /// setter is marshaled in one direction only.
    /// </summary>
    TCMP_Point GetStartPoint();

    void SetStartPoint([In] TCMP_Point argValue);

    TCMP_Point GetEndPoint();

    void SetEndPoint([In] TCMP_Point argValue);
}
