/*
 * Declares the COM vtable for a substack, which holds an ordered list of physical layers plus a
 * name and main and flex flags. AddNewLayer and InsertNewLayer take a layer kind and return a
 * physical layer. AddLayer and InsertLayer attach existing layer objects instead. Layers link back
 * to the substack through GetParentStack and report a position with GetStackPosition.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("58F13EE2-C2BB-4DA4-ADA3-1A903B1BD195")]
public interface ICMP_SubStack : ICMP_PCBObject, ICMP_Object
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

    /// <summary>
    /// Name, main and flex are the first members this interface adds; everything above them is
    /// redeclared from the object interfaces to hold their slots.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetName();

    void SetName([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsMain();

    void SetIsMain([MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsFlex();

    void SetIsFlex([MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_PhysicalLayer GetLayer(int argIndex);

    int GetLayerCount();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_PhysicalLayer AddNewLayer([In] TCMP_LayerKind argKind);

    /// <summary>
    /// Layer positions are int indices into the list counted by GetLayerCount, and each insert
    /// method names the index to place the layer before.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_PhysicalLayer InsertNewLayer(int argBeforeIndex, [In] TCMP_LayerKind argKind);

    void DeleteLayer(int argIndex);

    void ClearLayers();

    void AddLayer([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_PhysicalLayer argLayer);

    void InsertLayer(int argBeforeIndex, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_PhysicalLayer argLayer);
}
