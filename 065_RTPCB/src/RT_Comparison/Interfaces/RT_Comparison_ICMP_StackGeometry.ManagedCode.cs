/*
 * Declares the COM vtable for a stack geometry that combines an outer shape, a hole, a hole
 * rotation and shapes looked up per layer. Inherited object and geometry members come first in
 * base order, and the stack-specific slots follow them. Stack primitives reach this interface
 * through their GetGeometry method, declared later in this document.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FE1A2EC4-6180-474E-9113-9F803E20ADE6")]
public interface ICMP_StackGeometry : ICMP_Geometry, ICMP_PCBObject, ICMP_Object
{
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
    /// Shape and hole are both typed as the general geometry interface, so any geometry interface
    /// declared here, such as the rounded rectangle, can be passed for either.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_Geometry GetShape();

    void SetShape([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Geometry argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_Geometry GetHole();

    void SetHole([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Geometry argValue);

    /// <summary>
    /// Hole rotation is a bare double, and this contract fixes no unit for it.
    /// </summary>
    double GetHoleRotation();

    void SetHoleRotation(double argValue);

    /// <summary>
    /// Per-layer shapes are keyed by a layer interface pointer. SetShapeOnLayer takes that key
    /// before the shape value.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_Geometry GetShapeOnLayer([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Layer argLayer);

    void SetShapeOnLayer([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Layer argLayer, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Geometry argValue);
}
