/*
 * Declares the COM-callable contract for a layer stack that holds an ordered set of layer objects,
 * a list of substacks and a list of impedance profiles. Most lookups come in pairs, taking either
 * a layer object interface or a TV7_Layer value, and many are narrowed by a Guid argument.
 * Stack-wide settings use GetProperty_/SetProperty_ pairs. Calls that enable or disable layers in
 * a substack take that substack as an argument. Because the interface is IUnknown-based, callers
 * bind to method slots by position, so the order of members below is part of the contract.
 */
using System;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;

using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.SafeGenericList;
using PCBDataModel.Interfaces.Transaction;
using PCBDataModel.Interfaces.ClientMapper;

namespace PCBDataModel.Interfaces.LayerObj;

/// <summary>
/// The Guid is the interface identifier that native code queries for. Changing it, or inserting,
/// removing or reordering any member below, shifts the vtable that existing native clients were
/// built against.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E75D72FC-301C-45B8-AED4-14597456957C")]
public interface IPCBDM_MasterLayerStack : IPCBDM_LayerStackBase, IPCBDM_Object
{
    /// <summary>
    /// COM interop lays out only the members declared in this interface after the IUnknown methods,
    /// so UID is redeclared with new to give it a slot here. nint matches the native pointer width,
    /// which is 8 bytes in a 64-bit process.
    /// </summary>
    new nint UID();

    /// <summary>
    /// Strings cross the boundary as BSTRs, and the marshaller frees the returned BSTR after
    /// copying it into a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ID();
    /// <summary>
    /// [In] makes the string one-way: the callee receives a BSTR and nothing is copied back.
    /// </summary>
    void SetProperty_ID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// I1 makes each bool a single byte, zero or nonzero, instead of the default four-byte Win32
    /// BOOL. Native implementations must use a one-byte type for these slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsFlex();
    void SetProperty_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

    new int GetProperty_StateID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowTopDielectric();
    void SetProperty_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ShowBottomDielectric();
    void SetProperty_ShowBottomDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Enabled and UsedByPrims are read and written per layer: the layer object is passed as a COM
    /// interface pointer alongside the flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Enabled([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    void SetProperty_Enabled([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UsedByPrims([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    void SetProperty_UsedByPrims([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The returned name depends on the TLayerNameDisplayMode value, which travels as its
    /// underlying integer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_DisplayName(TLayerNameDisplayMode argDisplayMode);

    // Master layer stack functions
    // ---------------------------------------------------------------
    void Clear();
    void ClearStackLayers();
    /// <summary>
    /// Find_DirectOrder has two overloads, and each takes its own vtable slot in declaration order.
    /// One looks up by TV7_Layer value; the other takes a Guid and a start index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Find_DirectOrder([In] TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Find_DirectOrder([In] Guid argLayerObjectIID, [In] int argStartIndex);
    /// <summary>
    /// Unlike the Find and navigation members, lookup by index returns an IPCBDM_ClientMapper
    /// rather than an IPCBDM_LayerObject.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ClientMapper GetLayer([In] int argIndex);
    int GetLayerIndex([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    int MaxLayerIndex();

    [return: MarshalAs(UnmanagedType.I1)]
    bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerInLayerStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerInLayerStack([In] TV7_Layer argLayer);
    /// <summary>
    /// LayerNumberInStack accepts either a layer object or a TV7_Layer. LayersNumberSpan works only
    /// on TV7_Layer values, and LayerToLayerDistance only on electrical layer objects.
    /// </summary>
    int LayerNumberInStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    int LayerNumberInStack([In] TV7_Layer argLayer);
    int LayersNumberSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);
    int LayerToLayerDistance([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer1, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerOrdered([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSingleElectricalLayerSpan([In] TV7_Layer argLayer1, [In] TV7_Layer argLayer2);

    /// <summary>
    /// Count narrows in steps: the whole stack, then layers matching a Guid, then matching layers
    /// with start and stop layer objects also given.
    /// </summary>
    int Count();
    int Count([In] Guid argLayerObjectIID);
    int Count([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStart, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argStop);

    /// <summary>
    /// The filter is passed as a COM interface pointer, so the callback object can be implemented
    /// on either side of the interop boundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator Iterator([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectFilterCallback argFilter);

    /// <summary>
    /// First, Last, Next and Previous all take a Guid. Next and Previous each exist twice: given a
    /// layer object they return a layer object, and given a TV7_Layer they return a TV7_Layer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject First([In] Guid argLayerObjectIID);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Last([In] Guid argLayerObjectIID);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Next([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject Previous([In] Guid argLayerObjectIID, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    TV7_Layer Next([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
    TV7_Layer Previous([In] Guid argLayerObjectIID, [In] TV7_Layer argLayer);
    /// <summary>
    /// Z positions come back as plain int values, with no unit conversion at the boundary.
    /// </summary>
    int Get_ZTop([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    int Get_ZBottom([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInStackOrder([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer1, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Intersects([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argTopSideLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argBottomSideLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    void IncrementState();

    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerUsedByPrims([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);

    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerEnabled([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
    int GetTotalThickness();
    /// <summary>
    /// The colour travels as an unsigned 32-bit value with no MarshalAs attribute, so both the
    /// getter and the setter use the default blittable uint layout.
    /// </summary>
    void SetProperty_Color(uint argValue);
    uint GetProperty_Color();
    void SetProperty_SingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SingleLayerModeIsActive();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerStack GetProperty_Substack(int argIndex);
    /// <summary>
    /// UnmanagedType.Interface on object marshals as IUnknown. Callers cast the result to the
    /// interface they need, which performs a QueryInterface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetProperty_DataModel();
    int GetProperty_SubStackCount();
    TLayerStackStyle GetProperty_LayerStackStyle();
    void SetProperty_LayerStackStyle(TLayerStackStyle argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_CustomData();
    void SetProperty_CustomData([MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// The Clear variants take no arguments and return nothing. Because these members are not
    /// PreserveSig, a failing HRESULT reaches a managed caller as a COM exception.
    /// </summary>
    void ClearAllLayers();
    void ClearAllPhysicalLayers();
    void ClearSubstacks();

    /// <summary>
    /// CreateLayer takes either the TV7_Layer alone or the TV7_Layer plus a BSTR layer ID. Both
    /// overloads return the new layer object as an interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject CreateLayer([In] TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject CreateLayer([In] TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.BStr)] string argLayerID);

    /// <summary>
    /// RemoveLayer and DeleteLayer have identical signatures, and both report through a one-byte
    /// bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveLayer([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    /// <summary>
    /// InsertAbove and InsertBelow take a reference layer plus the layer to insert. InsertOnTop and
    /// InsertOnBottom take only the layer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject InsertAbove([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argReferenceLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject InsertBelow([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argReferenceLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DeleteLayer([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject InsertOnTop([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObject InsertOnBottom([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator GetAllAvailableLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerObjectIterator GetAllAvailableLayers([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectFilterCallback argFilter);

    // SubStack functions
    // ---------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerStack CreateSubStack();

    /// <summary>
    /// This overload takes a base substack and an IPCB_LayerSet of enabled layers; the
    /// parameterless one takes neither.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerStack CreateSubStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argBaseStack, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argEnabledLayerSet);

    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveSubStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argLayerStack);

    /// <summary>
    /// Substacks can be fetched by BSTR ID, or by a layer set together with a Guid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerStack GetSubstack([In, MarshalAs(UnmanagedType.BStr)] string argID);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerStack GetSubstack([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet, [In] Guid argLayerObjectIID);
    /// <summary>
    /// SwapSubstacks works on indices, which FindSubStackIndex can supply from a substack
    /// interface.
    /// </summary>
    void SwapSubstacks([In] int argSubstackIndex1, [In] int argSubstackIndex2);
    int FindSubStackIndex([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argLayerStack);
    /// <summary>
    /// Enabling and disabling take the target substack first, then either one layer object or an
    /// iterator over a range of layers.
    /// </summary>
    void DisableLayer([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argLayerStack, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    void EnableLayer([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argLayerStack, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayer);
    void EnableLayers([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argLayerStack, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectIterator argRange);
    void DisableLayers([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argLayerStack, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObjectIterator argRange);

    /// <summary>
    /// The cached layers come back as an IPCBDM_SafeGenericListAdapter rather than as a layer
    /// iterator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SafeGenericListAdapter CachedLayers();

    // Impedance profile functions
    // ---------------------------------------------------------------
    int GetImpedanceProfileCount();

    /// <summary>
    /// Impedance profiles are fetched by int index or by BSTR ID, and can be created with or
    /// without an ID.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ImpedanceProfile GetImpedanceProfile(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ImpedanceProfile GetImpedanceProfile([In, MarshalAs(UnmanagedType.BStr)] string argID);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ImpedanceProfile CreateImpedanceProfile();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ImpedanceProfile CreateImpedanceProfile([In, MarshalAs(UnmanagedType.BStr)] string argID);

    [return: MarshalAs(UnmanagedType.I1)]
    bool RemoveImpedanceProfile([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ImpedanceProfile argImpedanceProfile);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasPrintedElectronicLayers();

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasMicroVias();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_MechanicalLayer AddMechanicalLayer();

    /// <summary>
    /// Mechanical layers are reached by their index within the mechanical family, not by their
    /// index in the stack.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_MechanicalLayer GetMechanicalLayer(int argIndexInMechanicalFamily);
    void UpdatePEDielectricLayers();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet GetProperty_PEDielectricLayers();
    /// <summary>
    /// The single layer is a TV7_Layer value, read and written separately from the
    /// SingleLayerModeIsActive flag.
    /// </summary>
    TV7_Layer GetProperty_SingleLayer();
    void SetProperty_SingleLayer([In] TV7_Layer argValue);
}
