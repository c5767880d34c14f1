/*
 * Declares the COM vtable for a silkscreen layer by flattening six ancestor interfaces, from the
 * base object through the cover layer, into one slot sequence. It adds no members of its own, so
 * each method here is a redeclaration that keeps the native slot order. The solder-mask layer
 * interface below has exactly the same sequence and differs only in its Guid.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// QueryInterface matches on this Guid, so it alone distinguishes this interface from the
/// solder-mask one, whose layout is identical.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1775D5AB-86C1-433E-9081-D91E061628D6")]
public interface ICMP_SilkScreenLayer : ICMP_CoverLayer, ICMP_DielectricLayer, ICMP_PhysicalLayer, ICMP_Layer, ICMP_PCBObject, ICMP_Object
{
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetHandle();

    new void SetHandle([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetObjectKind();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object GetParentObject();

    /// <summary>
    /// The tag is pointer-sized (nint), so it is 32 or 64 bits wide depending on the process.
    /// </summary>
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
    new string GetName();

    new void SetName([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    new TCMP_LayerKind GetLayerKind();

    /// <summary>
    /// I1 marshals the result as a one-byte bool rather than the default four-byte Win32 BOOL,
    /// matching the width the native side returns.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetIsOfKind([In] TCMP_LayerKind argKind);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetMaterialName();

    new void SetMaterialName([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    /// <summary>
    /// Thickness, dielectric constant and loss tangent are plain doubles passed by value, so they
    /// need no marshaling attribute.
    /// </summary>
    new double GetThickness();

    new void SetThickness(double argValue);

    new TCMP_LayerOrientation GetLayerOrientation();

    new void SetLayerOrientation([In] TCMP_LayerOrientation argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_SubStack GetParentStack();

    new int GetStackPosition();

    new double GetDielectricConstant();

    new void SetDielectricConstant(double argValue);

    new double GetLossTangent();

    new void SetLossTangent(double argValue);
}
