/*
 * Describes, for COM callers, a primitive whose shape is an ICMP_PolygonGeometry. Its members
 * repeat ICMP_Primitive's sequence in the same order and then add GetGeometry, which therefore
 * takes the slot right after GetDescription.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FFC8EBFD-FAB1-42DC-B885-E6F53CD09B2A")]
public interface ICMP_Region : ICMP_Primitive, ICMP_PCBObject, ICMP_Object
{
    /// <summary>
    /// GetHandle and SetHandle move the handle as a BSTR. The interop marshaler frees the returned
    /// BSTR once it has converted it, and the argument's BSTR lives only for the call.
    /// </summary>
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
    TCMP_Point GetLocation();
    void SetLocation([In] TCMP_Point argValue);
    double GetRotation();
    void SetRotation(double argValue);
    /// <summary>
    /// GetVisible returns one byte because of I1, so a native side that returns a four-byte BOOL or
    /// a two-byte VARIANT_BOOL would not match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetVisible();
    void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Net GetNet();
    void SetNet([In, MarshalAs(UnmanagedType.Interface)] ICMP_Net argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Layer GetStartLayer();
    void SetStartLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_Layer argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Layer GetEndLayer();
    void SetEndLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_Layer argValue);
    TCMP_Point GetWorldPoint([In] TCMP_Point argLocalPoint);
    TCMP_Point GetLocalPoint([In] TCMP_Point argWorldPoint);
    double GetWorldRotation([In] double argLocalRotation);
    double GetLocalRotation([In] double argWorldRotation);
    new TCMP_Rect GetBoundingRect();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();
    /// <summary>
    /// Unlike ICMP_PolygonPour, whose GetGeometry returns an ICMP_CurvedPolygonGeometry, this
    /// returns a plain polygon geometry.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PolygonGeometry GetGeometry();
}
