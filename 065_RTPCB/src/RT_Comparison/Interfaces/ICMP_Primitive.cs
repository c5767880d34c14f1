/*
 * Describes, for COM callers, a placed board item with a location, rotation, visibility, net,
 * start and end layers and a bounding rectangle. ICMP_Region and ICMP_PolygonPour repeat this
 * member sequence before adding their own members. The three declarations must therefore list
 * these members in the same order to describe the same prefix of slots.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("994D5D72-A3C5-42B3-A15D-52623434974A")]
public interface ICMP_Primitive : ICMP_PCBObject, ICMP_Object
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHandle();
    void SetHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetObjectKind();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_Object GetParentObject();
    /// <summary>
    /// GetTag and SetTag pass a pointer-sized integer: eight bytes in a 64-bit process and four in
    /// a 32-bit one.
    /// </summary>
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
    /// <summary>
    /// The world and local conversions each take a point or an angle by value and return a value of
    /// the same type.
    /// </summary>
    TCMP_Point GetWorldPoint([In] TCMP_Point argLocalPoint);
    TCMP_Point GetLocalPoint([In] TCMP_Point argWorldPoint);
    double GetWorldRotation([In] double argLocalRotation);
    double GetLocalRotation([In] double argWorldRotation);
    new TCMP_Rect GetBoundingRect();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();
}
