/*
 * Declares the COM vtable for a solder-mask layer. Member for member it matches the silkscreen
 * layer interface, because both derive from the same cover, dielectric, physical and layer chain
 * and add nothing. Each redeclaration holds its inherited slot in place, so editing one of the two
 * interfaces without the other lets their layouts drift apart.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Only this Guid sets the contract apart from the silkscreen one when a caller requests an
/// interface by identity.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1C247A31-1299-4AB3-8879-3F7BB11079E4")]
public interface ICMP_SolderMaskLayer : ICMP_CoverLayer, ICMP_DielectricLayer, ICMP_PhysicalLayer, ICMP_Layer, ICMP_PCBObject, ICMP_Object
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
    new string GetName();

    new void SetName([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    new TCMP_LayerKind GetLayerKind();

    /// <summary>
    /// The kind argument is passed in only. The one-byte I1 return must match the native bool size,
    /// or the answer is read at the wrong width.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetIsOfKind([In] TCMP_LayerKind argKind);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetMaterialName();

    new void SetMaterialName([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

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
