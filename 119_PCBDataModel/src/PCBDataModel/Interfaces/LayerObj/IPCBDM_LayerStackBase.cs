/*
 * Declares a COM-visible layer-stack contract covering name and ID properties, flags set per
 * layer, lookups, counting and iteration by interface ID, navigation to neighbouring layers, Z
 * extents, thickness and colour. Because the interface is IUnknown-based, native callers reach
 * each member by its vtable position, so the declaration order is part of the binary contract.
 * Strings are marshalled as BSTRs, bools as single bytes, and layer objects as interface pointers.
 * Several queries have two forms, one taking an IPCBDM_LayerObject and one taking a TV7_Layer
 * value.
 */
#nullable enable
using System;
using System.Runtime.InteropServices;

using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using Basic;
using RT_PCB;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.ClientMapper;

namespace PCBDataModel.Interfaces.LayerObj;

// IPCBDM_LayerStackBase
[ComVisible(true)]
[GuidAttribute("AC2E202B-B21D-4B19-B0E8-106B0F111372")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBDM_LayerStackBase : IPCBDM_Object
{
    /// <summary>
    /// Returns a pointer-sized integer, so its width follows the process: 8 bytes in a 64-bit
    /// process and 4 bytes in a 32-bit one.
    /// </summary>
    nint UID();
    /// <summary>
    /// The getter and setter share a source line but are two methods with consecutive vtable slots,
    /// getter first. The In attribute on the setter's string limits marshalling to the
    /// caller-to-callee direction.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ID(); void SetProperty_ID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// UnmanagedType.I1 marshals the bool as one byte rather than the wider default, so native
    /// implementations must read and write exactly one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsFlex(); void SetProperty_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Only a getter is declared for StateID.
    /// </summary>
    int GetProperty_StateID();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name(); void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowTopDielectric(); void SetProperty_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowBottomDielectric(); void SetProperty_ShowBottomDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// These properties take a layer argument, so every call passes the layer object as an
    /// interface pointer along with the value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer); void SetProperty_Enabled([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UsedByPrims([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer); void SetProperty_UsedByPrims([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_DisplayName(TLayerNameDisplayMode argDisplayMode);
    void Clear();
    void ClearStackLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Find_DirectOrder([In] TV7_Layer argLayer);
    /// <summary>
    /// Each Find_DirectOrder overload occupies its own vtable slot, so adding or reordering
    /// overloads shifts every slot after it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Find_DirectOrder([In] Guid argLayerObjectIID, [In] int argStartIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ClientMapper GetLayer([In] int argIndex);
    int GetLayerIndex([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    int MaxLayerIndex();
    [return: MarshalAs(UnmanagedType.I1)]
    bool SameAs([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerInLayerStack([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerInLayerStack([In] TV7_Layer argLayer);
    int LayerNumberInStack([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    int LayerNumberInStack([In] TV7_Layer argLayer);
    int LayersNumberSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
    int LayerToLayerDistance([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer2);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerOrdered([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSingleElectricalLayerSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
    /// <summary>
    /// The three Count overloads take the same parameter shapes as the first three Iterator
    /// overloads: none, an interface ID, or an interface ID with start and stop layers.
    /// </summary>
    int Count();
    int Count([In] Guid argLayerObjectIID);
    int Count([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);
    /// <summary>
    /// This overload takes a caller-supplied callback interface instead of an interface ID.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectFilterCallback argFilter);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject First([In] Guid argLayerObjectIID);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Last([In] Guid argLayerObjectIID);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Next([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Previous([In] Guid argLayerObjectIID, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    /// <summary>
    /// These overloads take and return TV7_Layer values instead of interface pointers and use
    /// separate slots from the object-based Next and Previous above.
    /// </summary>
    TV7_Layer Next([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
    TV7_Layer Previous([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
    int Get_ZTop([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    int Get_ZBottom([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInStackOrder([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer2);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Intersects([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argTopSideLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argBottomSideLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    void IncrementState();
    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerUsedByPrims([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerEnabled([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
    int GetTotalThickness();
    /// <summary>
    /// Unlike the earlier property pairs, the setter is declared before the getter, and that order
    /// fixes their slots.
    /// </summary>
    void SetProperty_Color(uint argValue);
    uint GetProperty_Color();
    void SetProperty_SingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SingleLayerModeIsActive();
}
