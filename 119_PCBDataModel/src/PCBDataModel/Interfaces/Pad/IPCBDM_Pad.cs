/*
 * Declares the COM-visible contract for reading and changing a pad object. It covers hole geometry
 * and tolerances, tenting, per-layer stack sizes, shapes, offsets and corner radii, thermal
 * reliefs, split-plane links, back-drills, custom shapes and swap data. Most members come as
 * GetProperty_/SetProperty_ pairs, and many take a TV7_Layer so that a separate value is kept for
 * each layer. The interface is IUnknown-based, so callers bind to methods by their vtable slot
 * rather than by name. The order of the declarations below is therefore part of the binary
 * contract, and inserting or moving a member shifts every later slot.
 */
using Melnotro.Dxp.Interfaces.Types;
using Melnotro.Edp.Interfaces.EdpV7_DASA;
using Basic;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeGenericList;
using PCBDataModel.Interfaces.SafeLayerToBoolean;
using PCBDataModel.Interfaces.SafeLayerToObject;
using PCBDataModel.Interfaces.SplitPlane;
using PCBDataModel.Interfaces.StackObject;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Pad;

/// <summary>
///  Interface for API V7 COM Pad object.
/// </summary>
[ComVisible(true)]
[Guid("730EA244-2944-4886-B6E8-77AEBF7972A5")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBDM_Pad : IPCBDM_StackObject, IPCBDM_Object
{
    /// <summary>
    /// Returns a pointer-sized integer with no marshaling attribute. Its width follows the process,
    /// four bytes in a 32-bit host and eight in a 64-bit host, so storing it in an int would
    /// truncate it on 64-bit.
    /// </summary>
    IntPtr UID();

    // <returns>IPCB_StackCache</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StackCache GetProperty_Cache();
    // <returns>IPCBDM_LayerStack</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_LayerStack GetProperty_LayerStack();

    /// <summary>
    /// Passes the layer stack as an interface pointer, pairing with the getter above. Whatever the
    /// getter returns afterwards depends on the implementing object.
    /// </summary>
    void SetProperty_LayerStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_BackDrillSource();

    /// <summary>
    /// The tolerance pair uses plain ints in both directions. This contract places no bound on sign
    /// or range, so any limits are enforced by the implementing object.
    /// </summary>
    int GetProperty_HolePositiveTolerance();

    void SetProperty_HolePositiveTolerance([In] int argValue);

    int GetProperty_HoleNegativeTolerance();

    void SetProperty_HoleNegativeTolerance([In] int argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsTenting();

    /// <summary>
    /// The bool is marshaled as a single byte (I1) to match the getter. Without the attribute the
    /// marshaler would send a four-byte Win32 BOOL and the two sides would disagree on width.
    /// </summary>
    void SetProperty_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsTenting_Top();

    /// <summary>
    /// Top and bottom tenting have their own get/set pairs beside the combined flag above. Each
    /// pair is a separate slot, so setting one flag here does not imply anything about the others
    /// from the caller's side.
    /// </summary>
    void SetProperty_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsTenting_Bottom();

    void SetProperty_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>IPCBDM_SafeLayerToObject</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SafeLayerToObject GetProperty_SplitPlanes();
    // <returns>IPCBDM_SafeLayerToBoolean</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SafeLayerToBoolean GetProperty_RemovedPads();

    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsHoleStraddling([In] TV7_Layer argLayer);

    /// <summary>
    /// A layer-keyed setter: the TV7_Layer chooses which layer's straddling flag is written, and
    /// the value comes after it. The same layer-then-value order is used by every per-layer setter
    /// in this interface.
    /// </summary>
    void SetProperty_IsHoleStraddling([In] TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>IPCBDM_SplitPlane</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SplitPlane GetProperty_vSplitPlanes([In] TV7_Layer argLayer);

    /// <summary>
    /// Stores a split-plane interface pointer for one layer. This is the per-layer counterpart of
    /// the whole-pad GetProperty_SplitPlanes map declared above.
    /// </summary>
    void SetProperty_vSplitPlanes([In] TV7_Layer argLayer,
        [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitPlane argValue);

    /// <summary>
    /// The relief data type and the relief data are kept per layer through two separate get/set
    /// pairs. A caller changing a layer's relief may need to set both.
    /// </summary>
    TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer);

    void SetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer,
        [In] TPadViaThermalReliefDataType argValue);

    TPadViaThermalReliefData GetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer);

    void SetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefData argReliefData);

    /// <summary>
    /// Reports a count as an int. The same reliefs can be walked with the iterator returned by
    /// GetProperty_ThermalReliefsIterator.
    /// </summary>
    int GetProperty_ManualThermalReliefsCount();

    // <returns>IStackObjectThermalReliefIterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsBackDrillLayer([In] TV7_Layer argLayer);

    /// <summary>
    /// Takes only a layer, so it acts on that one layer's relief entry. SetAllThermalReliefsToRule
    /// below takes no layer.
    /// </summary>
    void RemoveThermalRelief([In] TV7_Layer argDataForLayer);

    void SetAllThermalReliefsToRule();

    void RecalculateSplitPlaneConnections();

    void RebuildModel();

    int GetProperty_BottomUnusedStub();

    int GetProperty_TopUnusedStub();

    /// <summary>
    /// Adding takes an IPCBDM_StackObject, while the membership test below takes an
    /// IPCBDM_Primitive. A caller checking for a back-drill it has just added must supply a
    /// reference of the second interface type.
    /// </summary>
    void AddBackDrill([MarshalAs(UnmanagedType.Interface)] IPCBDM_StackObject argBackDrill);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasBackDrillVia([MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argBackDrill);

    /// <summary>
    /// The layer is passed by ref, so the call can read the caller's layer and also write a layer
    /// back, while the int return carries the stub value. C# requires the variable to be assigned
    /// before the call. The bottom variant below follows the same pattern.
    /// </summary>
    int GetState_TopUnusedStub(ref TV7_Layer argLayer);

    int GetState_BottomUnusedStub(ref TV7_Layer argLayer);

    /// <summary>
    /// Read-only here: the interface declares no SetProperty_HoleOversize.
    /// </summary>
    int GetProperty_HoleOversize();

    // <returns>IPCBDM_SafeGenericListAdapter</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SafeGenericListAdapter GetProperty_Backdrills();

    TV7_Layer GetProperty_TopLayer();

    TV7_Layer GetProperty_BottomLayer();
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Plated();

    void InvalidatePcbPrim();
    // <returns>IPCB_PadViaTemplateLink</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PadViaTemplateLink GetProperty_TemplateLink();

    void SetProperty_TemplateLink([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplateLink argTemplateLink);

    /// <summary>
    /// Clearing and updating stack sizes and shapes are separate argument-less calls. Any required
    /// order between them and ValidateSizeShape is set by the implementing object, not by this
    /// contract.
    /// </summary>
    void ClearStackSizeAndShapes();

    void UpdateStackSizeShape();

    void SetState_LayersUsed();

    // <returns>IPCB_LayerIterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator StackSizeX_LayerIterator();

    // <returns>IPCB_LayerIterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator StackSizeY_LayerIterator();

    // <returns>IPCB_LayerIterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator StackShape_LayerIterator();

    // <returns>IPCB_LayerIterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator DefinitionLayerIterator();

    /// <summary>
    /// Pad rotation is a double, separate from the hole's own rotation declared further down.
    /// Changing one pair does not touch the other through this interface.
    /// </summary>
    double GetProperty_Rotation();

    void SetProperty_Rotation([In] double argValue);

    TExtendedHoleType GetProperty_HoleType();

    void SetProperty_HoleType([In] TExtendedHoleType argValue);

    int GetProperty_HoleSize();

    void SetProperty_HoleSize([In] int argValue);

    /// <summary>
    /// Reads a hole size for a given layer. This is distinct from the single HoleSize pair just
    /// above, which takes no layer.
    /// </summary>
    int GetProperty_HoleSizeOnLayer([In] TV7_Layer argLayer);

    int GetProperty_HoleWidth();

    void SetProperty_HoleWidth([In] int argValue);

    double GetProperty_HoleRotation();

    void SetProperty_HoleRotation([In] double argValue);

    TExtendedDrillType GetProperty_DrillType();

    void SetProperty_DrillType([In] TExtendedDrillType argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SolderMaskExpansionFromHoleEdge();

    void SetProperty_SolderMaskExpansionFromHoleEdge([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    int GetProperty_PinLength();

    void SetProperty_PinLength([In] int argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceRectangularHole();

    void SetProperty_ForceRectangularHole([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    int GetProperty_PadJumperID();

    void SetProperty_PadJumperID([In] int argValue);

    /// <summary>
    /// Kept as a 16-bit unsigned value. Widening it through a signed short would sign-extend values
    /// with the top bit set.
    /// </summary>
    ushort GetProperty_MultiLayerHighBits();

    void SetProperty_MultiLayerHighBits([In] ushort argValue);

    int GetProperty_OwnerPart_ID();

    void SetProperty_OwnerPart_ID([In] int argValue);

    /// <summary>
    /// Strings cross the boundary as BSTR. On return the marshaler converts the BSTR to a managed
    /// string and frees the native copy, so callers handle only the string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SwapID_Pad();

    void SetProperty_SwapID_Pad([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SwapID_Part();

    void SetProperty_SwapID_Part([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_SwappedPadName();

    void SetProperty_SwappedPadName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    TDaisyChainStyle GetProperty_DaisyChainStyle();

    void SetProperty_DaisyChainStyle([In] TDaisyChainStyle argValue);

    /// <summary>
    /// The "All" offsets take no layer. Per-layer offsets are read and written through
    /// XPadOffsetOnLayer and YPadOffsetOnLayer further down.
    /// </summary>
    int GetProperty_XPadOffsetAll();

    void SetProperty_XPadOffsetAll([In] int argValue);

    int GetProperty_YPadOffsetAll();

    void SetProperty_YPadOffsetAll([In] int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();

    void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    TPadMode GetProperty_Mode();

    void SetProperty_Mode([In] TPadMode argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_PadHasOffsetOnAny();
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_PadNeedsUpdate();

    /// <summary>
    /// The update flag is exposed for writing as well as reading. Setting it only changes the
    /// stored flag through this call.
    /// </summary>
    void SetProperty_PadNeedsUpdate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsAssyTestPointTop();

    void SetProperty_IsAssyTestPointTop([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsAssyTestPointBtm();

    void SetProperty_IsAssyTestPointBtm([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SizeShapeValid();

    /// <summary>
    /// The validity flag can be set directly. ValidateSizeShape further down is a separate,
    /// argument-less call.
    /// </summary>
    void SetProperty_SizeShapeValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// This run of Max/Min size pairs is all plain ints with public setters. The interface does not
    /// tie them to the per-layer stack sizes, so writing one does not update the other through this
    /// contract.
    /// </summary>
    int GetProperty_MaxXSize();

    void SetProperty_MaxXSize([In] int argValue);

    int GetProperty_MaxYSize();

    void SetProperty_MaxYSize([In] int argValue);

    int GetProperty_MaxXSignalLayers();

    void SetProperty_MaxXSignalLayers([In] int argValue);

    int GetProperty_MaxYSignalLayers();

    void SetProperty_MaxYSignalLayers([In] int argValue);

    int GetProperty_MinXSignalLayers();

    void SetProperty_MinXSignalLayers([In] int argValue);

    int GetProperty_MinYSignalLayers();

    void SetProperty_MinYSignalLayers([In] int argValue);

    int GetProperty_MaxXSizeNoHole();

    void SetProperty_MaxXSizeNoHole([In] int argValue);

    int GetProperty_MaxYSizeNoHole();

    void SetProperty_MaxYSizeNoHole([In] int argValue);

    int GetProperty_MaxXInternalPlanes();

    void SetProperty_MaxXInternalPlanes([In] int argValue);

    int GetProperty_MaxYInternalPlanes();

    void SetProperty_MaxYInternalPlanes([In] int argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPadStack();

    void SetProperty_IsPadStack([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The OnLayer size getters are read-only. StackSizeX/StackSizeY below are the settable
    /// per-layer values.
    /// </summary>
    int GetProperty_XSizeOnLayer([In] TV7_Layer argLayer);

    int GetProperty_YSizeOnLayer([In] TV7_Layer argLayer);

    TShape GetProperty_ShapeOnLayer([In] TV7_Layer argLayer);

    TShape GetProperty_StackShape([In] TV7_Layer argLayer);

    void SetProperty_StackShape([In] TV7_Layer argLayer, [In] TShape argValue);

    int GetProperty_StackSizeX([In] TV7_Layer argLayer);

    void SetProperty_StackSizeX([In] TV7_Layer argLayer, [In] int argValue);

    int GetProperty_StackSizeY([In] TV7_Layer argLayer);

    void SetProperty_StackSizeY([In] TV7_Layer argLayer, [In] int argValue);

    /// <summary>
    /// The byte form limits the percentage to 0–255 by type. StackCRPctEx further down carries the
    /// same kind of setting as a double.
    /// </summary>
    byte GetProperty_StackCRPct([In] TV7_Layer argLayer);

    void SetProperty_StackCRPct([In] TV7_Layer argLayer, [In] byte argValue);

    int GetProperty_XPadOffsetOnLayer([In] TV7_Layer argLayer);

    void SetProperty_XPadOffsetOnLayer([In] TV7_Layer argLayer, [In] int argValue);

    int GetProperty_YPadOffsetOnLayer([In] TV7_Layer argLayer);

    void SetProperty_YPadOffsetOnLayer([In] TV7_Layer argLayer, [In] int argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsConnectedToPlane([In] TV7_Layer argLayer);

    void SetProperty_IsConnectedToPlane([In] TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SameXSizeOnAllMidSignalLayers();
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SameYSizeOnAllMidSignalLayers();
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SameShapeOnAllMidSignalLayers();
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DefinedOnLayer([In] TV7_Layer argLayer);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DefinedOnLayer_Strict([In] TV7_Layer argLayer);

    /// <summary>
    /// Read-only and layer-keyed: there is no matching setter in this interface.
    /// </summary>
    TPlaneConnectionStyle GetPlaneConnectionStyleForLayer([In] TV7_Layer argLayer);

    void ValidateSizeShape();

    // <returns>IPCB_CounterHoleParamsList</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_CounterHoleParamsList GetProperty_CounterHoles();

    /// <summary>
    /// Replaces the counter-hole list with the interface pointer passed in. IsCounterHole below is
    /// a separate query.
    /// </summary>
    void SetProperty_CounterHoles(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParamsList argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsCounterHole();

    /// <summary>
    /// This setter is declared far from its getter, GetProperty_Plated. Because vtable slots follow
    /// declaration order, moving it next to the getter would break binary compatibility.
    /// </summary>
    void SetProperty_Plated([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>IPCBDM_Primitive</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_Primitive GetProperty_CustomShape([In] TV7_Layer argLayer);

    /// <summary>
    /// Sets a primitive as the custom shape for one layer. The layers that carry custom shapes can
    /// be walked with CustomShape_LayerIterator.
    /// </summary>
    void SetProperty_CustomShape([In] TV7_Layer argLayer,
        [In, MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive argShape);

    // <returns>IPCB_LayerIterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator CustomShape_LayerIterator();

    /// <summary>
    /// The custom shape kind is a separate per-layer get/set pair from the shape primitive itself.
    /// </summary>
    TShapeSubKind GetProperty_CustomShapeKind([In] TV7_Layer argLayer);

    void SetProperty_CustomShapeKind([In] TV7_Layer argLayer, [In] TShapeSubKind argValue);

    /// <summary>
    /// Unlike the neighbouring getters, this one has no returns comment but is still marshaled as
    /// an interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_CustomShapeInfo GetProperty_CustomShapeInfo([In] TV7_Layer argLayer);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsTopPasteEnabled();

    void SetProperty_IsTopPasteEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsBottomPasteEnabled();

    void SetProperty_IsBottomPasteEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsCopperInsideHole(TV7_Layer argLayer);

    /// <summary>
    /// The double counterpart of StackCRPct. StackCRSize and StackCRUsePercent below complete the
    /// four corner-radius values kept per layer.
    /// </summary>
    double GetProperty_StackCRPctEx([In] TV7_Layer argLayer);

    void SetProperty_StackCRPctEx([In] TV7_Layer argLayer, [In] double argValue);

    int GetProperty_StackCRSize([In] TV7_Layer argLayer);

    void SetProperty_StackCRSize([In] TV7_Layer argLayer, [In] int argValue);
    // <returns>bool</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_StackCRUsePercent([In] TV7_Layer argLayer);

    void SetProperty_StackCRUsePercent([In] TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Returns all four corner-radius values for one layer in a single call through ref arguments,
    /// and C# requires the caller to initialize them first. Their types match the StackCRPct
    /// (byte), StackCRPctEx (double), StackCRSize (int) and StackCRUsePercent (bool) accessors
    /// above. The bool goes as one byte in both directions.
    /// </summary>
    void GetCornerRadiusInfo([In] TV7_Layer argLayer,
        ref byte argCornerPct,
        ref double argCornerPctEx,
        ref int argCornerRadius,
        [MarshalAs(UnmanagedType.I1)] ref bool argCornerUsePct);

    /// <summary>
    /// The by-value counterpart of GetCornerRadiusInfo: the four values are written for one layer
    /// in one call instead of through four separate setters.
    /// </summary>
    void SetCornerRadiusInfo([In] TV7_Layer argLayer,
        byte argCornerPct,
        double argCornerPctEx,
        int argCornerRadius,
        [MarshalAs(UnmanagedType.I1)] bool argCornerUsePct);
}
