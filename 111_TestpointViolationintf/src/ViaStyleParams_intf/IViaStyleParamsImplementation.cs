/*
 * Declares the COM-visible contract for a via style parameter object. It combines get/set pairs
 * for pad mode, hole size, per-layer diameters, tenting and solder mask expansion with calls for
 * wrapper lifetime, copying, comparison, validation and parameter-list import and export. Native
 * callers bind by vtable position, so these members occupy slots in declaration order after those
 * inherited from IBaseImplementation. Every object crosses as an interface pointer and every bool
 * as a single byte, and both sides must agree on those layouts.
 */
namespace ViaStyleParams_intf;

/// <summary>
/// The fixed GUID is the interface identity COM uses. InterfaceIsIUnknown gives no IDispatch path,
/// so inserting, removing or reordering members shifts every later slot and breaks already-built
/// native callers.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true) ,
 System.Runtime.InteropServices.Guid("b8752412-6393-547f-b05c-51a530326424") ,
 System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IViaStyleParamsImplementation : BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// The handle is a pointer-sized integer (nint), so interop does no reference counting or
    /// lifetime work on it. SetNativeWrapper is its pair.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    /// <summary>
    /// Because the return type is object, MarshalAs Interface makes it cross as an IUnknown-based
    /// pointer rather than as a VARIANT.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// The flag crosses as one byte (I1) rather than the default four-byte Win32 BOOL, so a native
    /// caller must pass a single byte.
    /// </summary>
    void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper) ;
    void InitAfterCreation() ;
    /// <summary>
    /// Overloads are separate vtable entries in declaration order, so this one sits directly after
    /// the parameterless InitAfterCreation. The sizes object is in-only.
    /// </summary>
    void InitAfterCreation(RT_PCB.TPadMode argMode, [System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation argSizes, int argHoleSize) ;
    void SetState_Default() ;
    /// <summary>
    /// The target is another implementation of this same interface, so CopyTo and SameAs both work
    /// on two instances of one contract across the interop boundary.
    /// </summary>
    void CopyTo([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IViaStyleParamsImplementation argTarget) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SameAs([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IViaStyleParamsImplementation argTarget) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IViaStyleParamsImplementation Replicate() ;
    int GetMaxDia() ;
    void ValidateSizes() ;
    /// <summary>
    /// This overload adds the changed layer as an argument and takes the slot right after the
    /// parameterless ValidateSizes.
    /// </summary>
    void ValidateSizes(RT_PCB.TV7_LayerWrapper argLayerChanged) ;
    /// <summary>
    /// Import and export share one argument pair. Because the list is in-only, its reference is
    /// never sent back, so any export has to be written into the passed list object itself.
    /// </summary>
    void Import_FromParameters(RT_PCB.TUnit argDisplayUnits, [System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters) ;
    void Export_ToParameters(RT_PCB.TUnit argDisplayUnits, [System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters) ;
    /// <summary>
    /// Diameters are exchanged as one whole layer-to-coordinate object in both directions, not as
    /// separate per-layer calls.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetDiameters() ;
    void SetDiameters([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation argValue) ;
    RT_PCB.TPadMode GetMode() ;
    void SetMode(RT_PCB.TPadMode argValue) ;
    int GetHoleDia() ;
    void SetHoleDia(int argValue) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetTentingTop() ;
    void SetTentingTop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetTentingBottom() ;
    void SetTentingBottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetManualSolderMaskExpantion() ;
    void SetManualSolderMaskExpantion([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetSolderMaskExpansionFromHoleEdge() ;
    void SetSolderMaskExpansionFromHoleEdge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue) ;
    /// <summary>
    /// Sizes and expansions are plain 32-bit ints and are blittable, so they need no marshaling
    /// attribute.
    /// </summary>
    int GetSolderMaskExpansion() ;
    void SetSolderMaskExpansion(int argValue) ;
    int GetSolderMaskBottomExpansion() ;
    void SetSolderMaskBottomExpansion(int argValue) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetUseSeparateExpansions() ;
    void SetUseSeparateExpansions([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue) ;
}
