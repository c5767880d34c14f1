/*
 * Declares three COM-visible, IUnknown-based interfaces that refer to one another.
 * IDrillManagerImplementation hands out IHoleSizeClassifierImplementation instances through
 * GetOrCreateClassifier and GetProperty_FClassifierDirect. It hands out its
 * IHoleHashImplementation through GetProperty_FHoleHashDirect.
 * IHoleHashImplementation.ValidateHoleHash takes a classifier. Each interface opens with the same
 * group of wrapper, dispose and init members. Each one's Guid and member order form its binary
 * contract with native callers.
 */
#nullable disable
using System;
using System.Runtime.InteropServices;

namespace DrillManager_intf;

/// <summary>
/// Because binding is by vtable slot, every overload below, such as the pairs of UpdateClassifier,
/// LayerPairIndexInArray and GetDrillSymbolIndex, takes its own slot in declaration order. Swapping
/// two overloads swaps their slots even though the managed signatures still compile.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9ac07819-34e7-51f3-a919-ef58c0cd37c4")]
public interface IDrillManagerImplementation : BaseImplementation_intf.IBaseImplementation
{
    IntPtr GetOrCreateNativeWrapper();

    void SetNativeWrapper(IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The list-and-flag overload has the same parameter shape as
    /// IHoleSizeClassifierImplementation.Update. The single-index overload takes one plain int
    /// instead of an array interface.
    /// </summary>
    void UpdateClassifier([In] [MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynIntegerArray argLayerPairIndices, [MarshalAs(UnmanagedType.I1)] bool argShowCounterHoles);

    void UpdateClassifier(int argLayerPairIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool NeedsToUpdateClassifier();

    void SetState_IsHoleSymbolsVisible([MarshalAs(UnmanagedType.I1)] bool argVisible);

    void ShowHoleSizeSymbols(int argSymbolSize);

    void HideHoleSizeSymbols();

    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerPairIndexInArray(int argLayerPairIndex, [In] [MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynIntegerArray argLayerPairIndices);

    [return: MarshalAs(UnmanagedType.I1)]
    bool LayerPairIndexInArray(int argLayerPairIndex);

    /// <summary>
    /// The array is passed by ref as an interface pointer, so the callee may replace the object the
    /// caller's variable points to, not just change its contents. Callers should use their
    /// variable's value after the call.
    /// </summary>
    void AddLayerPairIndex(int argLayerPairIndex, [MarshalAs(UnmanagedType.Interface)] ref StdTypesArray_intf.IDynIntegerArray argLayerPairIndices);

    void AddLayerPairIndex(int argLayerPairIndex);

    void RemoveLayerPairIndex(int argLayerPairIndex, [MarshalAs(UnmanagedType.Interface)] ref StdTypesArray_intf.IDynIntegerArray argLayerPairIndices);

    void RemoveLayerPairIndex(int argLayerPairIndex);

    /// <summary>
    /// Overload resolution picks by the argument's static type, which is either a primitive with a
    /// flag or an IHoleSizeInfo. At the binary level these are two different slots.
    /// </summary>
    int GetDrillSymbolIndex([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argInDrawLegend);

    int GetDrillSymbolIndex([In] [MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IHoleSizeInfo argHoleSizeInfo);

    void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void ValidateHoleHash();

    void SaveState();

    void RestoreState();

    /// <summary>
    /// The returned classifier crosses as an interface pointer. The caller receives its own
    /// reference to it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IHoleSizeClassifierImplementation GetOrCreateClassifier(int argPairIndex);

    void AddCachedClassifier([In] [MarshalAs(UnmanagedType.Interface)] IHoleSizeClassifierImplementation argClassifier);

    int GetLayerPairIndex();

    void SetLayerPairIndex(int argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IHoleSizeClassifierImplementation GetProperty_FClassifierDirect();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FIsHoleSymbolsVisibleDirect();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FHoleSizeInsteadOfSymbolDirect();

    void SetProperty_FHoleSizeInsteadOfSymbolDirect([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    int GetProperty_FSymbolSizeDirect();

    void SetProperty_FSymbolSizeDirect([In] int argValue);

    int GetProperty_FSymbolLineWidthDirect();

    void SetProperty_FSymbolLineWidthDirect([In] int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FAlwaysShowDrillSymbolsDirect();

    void SetProperty_FAlwaysShowDrillSymbolsDirect([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FHideAllDrillSymbolsDirect();

    void SetProperty_FHideAllDrillSymbolsDirect([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_FLayerPairIndicesDirect([In] [MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynIntegerArray argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IHoleHashImplementation GetProperty_FHoleHashDirect();

    RT_PCB.TViaStructureType GetProperty_FViaStructureTypeDirect();

    void SetProperty_FViaStructureTypeDirect([In] RT_PCB.TViaStructureType argValue);

    RT_PCB.TViaStructureFeatureSide GetProperty_FFeatureSideDirect();

    void SetProperty_FFeatureSideDirect([In] RT_PCB.TViaStructureFeatureSide argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_FBoardDirect();

    /// <summary>
    /// This getter is typed object, so the caller has no compile-time interface for the result and
    /// must query it for one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetProperty_FClassifierCascheDirect();
}

/// <summary>
/// Stores string key/value pairs, with keys and values crossing as BSTRs. SetHashValue and
/// GetHashValue take string keys. SetValue and GetValue take an IHoleSizeInfo in place of the key,
/// and GenerateKey maps an IHoleSizeInfo to a string.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("6fc002eb-cf84-590c-88f3-2a4a67580229")]
public interface IHoleHashImplementation : BaseImplementation_intf.IBaseImplementation
{
    IntPtr GetOrCreateNativeWrapper();

    void SetNativeWrapper(IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    void InitAfterCreation();

    void Clear();

    void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] IHoleHashImplementation argNewHash);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GenerateKey([In] [MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IHoleSizeInfo argHoleSizeInfo);

    /// <summary>
    /// The key list comes back as an interface pointer, not as a marshaled managed array.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_WideStrings GetKeyList();

    void SetHashValue([In] [MarshalAs(UnmanagedType.BStr)] string argKey, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHashValue([In] [MarshalAs(UnmanagedType.BStr)] string argKey);

    void SetValue([In] [MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IHoleSizeInfo argKey, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetValue([In] [MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IHoleSizeInfo argKey);

    void ValidateHoleHash([In] [MarshalAs(UnmanagedType.Interface)] IHoleSizeClassifierImplementation argClassifier);

    /// <summary>
    /// Count and IndexExists both work in plain 32-bit ints.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IndexExists(int argIndex);

    int Count();
}

/// <summary>
/// The first four members repeat the wrapper and dispose group of the two interfaces above. Each
/// has its own slot in this interface's vtable.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("a43a6143-3d8f-5683-b5e2-d1664db580b6")]
public interface IHoleSizeClassifierImplementation : BaseImplementation_intf.IBaseImplementation
{
    IntPtr GetOrCreateNativeWrapper();

    void SetNativeWrapper(IntPtr argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void SetUseFields(RT_PCB.TClassificationFieldSet argValue);

    int GetHoleSizeInfoCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBInterfaces.IHoleSizeInfo GetHoleSizeInfo(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBInterfaces.IHoleSizeInfo GetHoleSizeInfoBySymbol(int argSymbol);

    /// <summary>
    /// The two overloads take different primitive interface types,
    /// Datalib0_intf.IPrimitiveImplementation and RT_PCB.IPCB_Primitive, and occupy adjacent slots.
    /// Both return an int.
    /// </summary>
    int AddPrimitiveWithHole([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    int AddPrimitiveWithHole([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

    void Clear();

    int GetDrillSymbolIndexForPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBInterfaces.IHoleSizeInfo GetHoleSizeInfoForPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.I1)] bool argInDrawLegend);

    void SaveState();

    void RestoreState();

    /// <summary>
    /// The callback is typed object and marshaled as an interface, so whatever is passed must be
    /// exposable to COM. The signature checks nothing else about it.
    /// </summary>
    void EnumUseFields([In] [MarshalAs(UnmanagedType.Interface)] object argEnumUseFieldProc);

    int UseFieldsCount();

    /// <summary>
    /// Like AddPrimitiveWithHole, Classify is overloaded on two container interface types, each in
    /// its own slot.
    /// </summary>
    void Classify([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

    void Classify([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_PrimitiveList argContainer);

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBInterfaces.IHoleSizeInfo CreateHoleSizeInfo();

    /// <summary>
    /// Takes the same parameter shape as the list-and-flag overload of
    /// IDrillManagerImplementation.UpdateClassifier: an array interface and a one-byte bool.
    /// </summary>
    void Update([In] [MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynIntegerArray argLayerPairIndices, [MarshalAs(UnmanagedType.I1)] bool argShowCounterHoles);

    RT_PCB.TClassificationFieldSet GetProperty_FUseFieldsDirect();

    int GetProperty_FPairIndexDirect();

    void SetProperty_FPairIndexDirect([In] int argValue);

    void AddRemovedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
}
