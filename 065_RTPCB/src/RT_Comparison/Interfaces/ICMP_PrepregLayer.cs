/*
 * Describes, for COM callers, an inner dielectric layer that adds a dielectric constant and a loss
 * tangent to the physical layer members. Its first twenty-three members repeat
 * ICMP_PhysicalLayer's sequence in the same order. As a result, the two new pairs take the slots
 * after GetStackPosition.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("99E8D202-973B-4BAB-8A1B-FB81826CA3F7")]
public interface ICMP_PrepregLayer : ICMP_InnerDielectricLayer, ICMP_DielectricLayer, ICMP_PhysicalLayer, ICMP_Layer, ICMP_PCBObject, ICMP_Object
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
    /// <summary>
    /// Members from Clone onward carry new and the earlier ones do not. The keyword only changes C#
    /// name hiding, and every member keeps the slot given by its position.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new ICMP_Object Clone();
    new void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject);
    new ulong GetId();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetName();
    new void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    new TCMP_LayerKind GetLayerKind();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsOfKind([In] TCMP_LayerKind argKind);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetMaterialName();
    new void SetMaterialName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    new double GetThickness();
    new void SetThickness(double argValue);
    new TCMP_LayerOrientation GetLayerOrientation();
    new void SetLayerOrientation([In] TCMP_LayerOrientation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ICMP_SubStack GetParentStack();
    new int GetStackPosition();
    /// <summary>
    /// GetDielectricConstant through SetLossTangent form two get/set pairs of doubles, passed by
    /// value with no marshaling attribute.
    /// </summary>
    new double GetDielectricConstant();
    new void SetDielectricConstant(double argValue);
    new double GetLossTangent();
    new void SetLossTangent(double argValue);
}
