/*
 * Describes, for COM callers, a layer that has a name, a kind, a material name, a thickness, an
 * orientation and a position in a parent sub-stack. For an IUnknown interface the runtime builds
 * the vtable only from members declared in that interface, in declaration order. So the
 * object-level members are repeated first and the layer members follow them.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


/// <summary>
/// The Guid is the interface identifier that QueryInterface matches. Changing it, or moving any
/// member below, breaks callers built against the current layout.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8BB90CC9-D25F-4A17-85A8-6DF21A0E6E06")]
public interface ICMP_PhysicalLayer : ICMP_Layer, ICMP_PCBObject, ICMP_Object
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
    string GetName();
    void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    TCMP_LayerKind GetLayerKind();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsOfKind([In] TCMP_LayerKind argKind);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMaterialName();
    void SetMaterialName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    double GetThickness();
    void SetThickness(double argValue);
    TCMP_LayerOrientation GetLayerOrientation();
    void SetLayerOrientation([In] TCMP_LayerOrientation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_SubStack GetParentStack();
    int GetStackPosition();
}
