/*
 * Defines the IUnknown-based COM interface for a reuse-block snippet that native code drives. It
 * can clear the snippet and load it from a file or a vault revision. It can also create a group
 * on, register in, relocate on, update polygons for and unregister from a board, and read the
 * filename, origin, nets, polygons and components. The base members are redeclared first with new
 * so they keep the leading vtable slots, and the slot order of every method is the binary
 * contract.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace ReuseBlock_intf;

[ComVisible(true), Guid("ed4ca73b-33d6-5906-ae24-0ebb9431f362"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IReuseBlockSnippetImplementation : BaseImplementation_intf.IBaseImplementation
{
    new nint GetOrCreateNativeWrapper();
    new void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// I1 marshals the flag as a single byte instead of the four-byte Win32 BOOL used by default
    /// for bool.
    /// </summary>
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    new void InitAfterCreation();
    void Clear();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation CreateGroup([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.Interface)]
    Compobj_intf.ICompImplementation FindComponentByOriginalID([In, MarshalAs(UnmanagedType.BStr)] string argOriginalID);
    void GraphicallyInvalidatePrimitives([In, MarshalAs(UnmanagedType.Interface)] ViewManager_intf.IViewManagerImplementation argViewManager);
    /// <summary>
    /// The file name crosses as a COM BSTR rather than a plain character pointer.
    /// </summary>
    void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFilename);
    void LoadFromVault([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
    /// <summary>
    /// argNetsMap is passed as a raw pointer-sized value with no marshalling, so the native side
    /// governs its layout and lifetime.
    /// </summary>
    void RegisterInBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, int argUnionID, [In] nint argNetsMap);
    void Relocate([In] TCoordPointWrapper argLocation, double argRotation, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void UnregisterFromBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.I1)] bool argIsInitial);
    void UpdatePolygons([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Filename();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_HasComponents();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Nets();
    TCoordPointWrapper GetProperty_Origin();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Polygons();
    nint GetProperty_ComponentsByOriginalId();
}
