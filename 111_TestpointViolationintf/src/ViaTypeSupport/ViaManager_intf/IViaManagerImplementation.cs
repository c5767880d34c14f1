/*
 * Declares the COM-visible contract for a via manager that is initialized with an owner board
 * primitive. It registers vias, answers per-via questions such as micro via, stacked via
 * membership, layer span and via type, and exposes a location-keyed stacked-via cache that has a
 * disable flag and a count. As in the via style contract, members bind by vtable position after
 * IBaseImplementation's. Objects cross as interface pointers and bools as single bytes.
 */
namespace ViaTypeSupport.ViaManager_intf;

/// <summary>
/// This GUID is distinct from the via style contract's. Changing it, or changing the member order,
/// breaks native code built against this layout.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true) ,
 System.Runtime.InteropServices.Guid("8e56e837-5a6d-5d2c-8fc8-8b4f6f44cd9e") ,
 System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IViaManagerImplementation : BaseImplementation_intf.IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
    void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper) ;
    /// <summary>
    /// The only initializer here takes the owning board typed as a generic primitive interface.
    /// </summary>
    void InitAfterCreation([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOwnerBoard) ;
    /// <summary>
    /// Add and Remove take the concrete via interface. IsMicroVia, IsPartOfStackedVia and the span
    /// queries instead accept any primitive interface.
    /// </summary>
    void FutureStackedVia_Add([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argVia) ;
    void FutureStackedVia_Remove([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argVia) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsMicroVia([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argViaObj) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsPartOfStackedVia([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argViaObj) ;
    /// <summary>
    /// The two layers come back as out interface pointers next to a one-byte bool result.
    /// argStackedViaSpan is a further one-byte input flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetViaLayers([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argViaObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out LayerObj_intf.ILayerObjectImplementation argStartLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out LayerObj_intf.ILayerObjectImplementation argStopLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argStackedViaSpan) ;
    /// <summary>
    /// This takes the same inputs as GetViaLayers but returns the span as two integer layer indexes
    /// through out ints instead of as layer objects.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetViaSpan([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argViaObj, out int argStartLayerIndex, out int argStopLayerIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argStackedViaSpan) ;
    /// <summary>
    /// The result is a dynamic array interface rather than a managed collection, so native code can
    /// consume it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    DynViaImplementationArray_intf.IDynViaImplementationArray GatherStackedVias([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argTransitionVia) ;
    /// <summary>
    /// Add and Remove share one signature: a location key plus a via, both in-only.
    /// </summary>
    void StackedViaCache_Add([System.Runtime.InteropServices.In] ViaObjDefs.TLocationKey argKey, [System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argVia) ;
    void StackedViaCache_Remove([System.Runtime.InteropServices.In] ViaObjDefs.TLocationKey argKey, [System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argVia) ;
    RT_PCB.TViaType GetViaType([System.Runtime.InteropServices.In , System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Viaobj_intf.IViaImplementation argVia) ;
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOwnerBoard() ;
    /// <summary>
    /// The getter and setter for the cache disable flag both use one-byte booleans.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetStackedViaCache_Disabled() ;
    void SetStackedViaCache_Disabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue) ;
    /// <summary>
    /// This returns a plain 32-bit count and takes no arguments.
    /// </summary>
    int GetStackedViaCount() ;
}
