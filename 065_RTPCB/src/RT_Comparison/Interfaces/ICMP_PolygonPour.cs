/*
 * Describes, for COM callers, a poured area that is both a group and a primitive. It has a
 * location, rotation, visibility, net, start and end layers, a list of primitives, a curved
 * polygon outline and a name. Its members first repeat ICMP_Primitive's sequence exactly, then add
 * GetPrimitives, GetGeometry and the name pair, because the runtime assigns vtable slots from this
 * declaration order alone.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8EBFCCAF-004A-4D66-9D86-FAB9B75CC0A3")]
public interface ICMP_PolygonPour : ICMP_Group, ICMP_Primitive, ICMP_PCBObject, ICMP_Object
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
    TCMP_Point GetLocation();
    void SetLocation([In] TCMP_Point argValue);
    double GetRotation();
    void SetRotation(double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetVisible();
    /// <summary>
    /// SetVisible marshals its bool as one byte, the same as GetVisible. Without I1, a COM
    /// interface method passes a bool as a two-byte VARIANT_BOOL.
    /// </summary>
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
    /// <summary>
    /// new only affects C# name hiding; the slot is still fixed by this member's position in the
    /// list.
    /// </summary>
    new TCMP_Rect GetBoundingRect();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_PrimitiveList GetPrimitives();
    /// <summary>
    /// The outline comes back as an ICMP_CurvedPolygonGeometry, while ICMP_Region's GetGeometry
    /// returns ICMP_PolygonGeometry.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_CurvedPolygonGeometry GetGeometry();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
}
