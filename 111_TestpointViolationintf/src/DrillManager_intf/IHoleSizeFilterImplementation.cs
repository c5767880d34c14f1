/*
 * Declares the COM-visible, IUnknown-based interface through which a hole-size filter is driven
 * across the managed/native boundary. Its members pair the object with native and managed
 * wrappers, initialise it from a board primitive, read and write filter criteria as strings, keep
 * a set of included or excluded drill layer pairs, and apply the filter to containers or hole-size
 * classifiers. Apart from the getters and predicates, CollectByLayerPair is the only member that
 * returns a result object; the others return nothing and act on objects passed in. Each method's
 * vtable slot is fixed by declaration order, so inserting, removing or reordering members breaks
 * native callers built against this layout.
 */
#pragma warning disable CA1822
namespace DrillManager_intf;

/// <summary>
/// The GUID is the interface ID that COM callers query for, so changing it breaks every native
/// caller. InterfaceIsIUnknown exposes a plain vtable with no IDispatch late binding.
/// </summary>
[System.Runtime.InteropServices.ComVisible (true)]
[System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid ("c680159d-9098-5416-a2b9-e5d8878aaa02")]
public interface IHoleSizeFilterImplementation : BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// The native wrapper crosses as a pointer-sized integer, so the marshaller does no reference
    /// counting on it. Any lifetime management of that address rests with the implementation and
    /// its callers.
    /// </summary>
    nint GetOrCreateNativeWrapper ();
    void SetNativeWrapper (nint argValue);
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]

    object GetOrCreateManagedWrapper ();
    /// <summary>
    /// An object parameter marked UnmanagedType.Interface crosses as an IUnknown pointer, the same
    /// as UnmanagedType.IUnknown would give for Object.
    /// </summary>
    void SetManagedWrapper (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        object argValue);

    /// <summary>
    /// I1 marshals the flag as one byte. Without it, default bool marshalling would use a four-byte
    /// Win32 BOOL and the native side would read the wrong width.
    /// </summary>
    void DoDispose ([System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]
        bool argDestroyNativeWrapper);

    void InitAfterCreation (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// Each filter getter returns a BSTR allocated by the callee. The interop marshaller copies it
    /// into a managed string and frees the native buffer, so callers never release it themselves.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string Get_HoleTypeFilter ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string Get_OwnershipFilter ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string Get_PlatedFilter ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string Get_PrimitiveKindFilter ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string Get_SelectionFilter ();
    /// <summary>
    /// The filter kind has no MarshalAs attribute and crosses as its underlying integer. Its values
    /// must match the native definition of the same enum value for value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.BStr)]

    string Get_Filters (DrillManagerDefs.THoleSizeMainFilterKind argKind);
    /// <summary>
    /// The setters mark the string [In], so it is marshalled only from caller to callee and nothing
    /// the callee does to the buffer is copied back.
    /// </summary>
    void Set_HoleTypeFilter (
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    void Set_OwnershipFilter (
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    void Set_PlatedFilter (
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    void Set_PrimitiveKindFilter (
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    void Set_SelectionFilter (
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    void Set_Filters (
        DrillManagerDefs.THoleSizeMainFilterKind argKind,
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool IsFilterOnlyRectangureHole ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool IsFilterOnlySquareHole ();
    /// <summary>
    /// FilterContainer returns nothing, so any filtered result reaches the caller only through the
    /// container objects passed in. Those are shared as interface pointers, not copied.
    /// </summary>
    void FilterContainer (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation argInputContainer,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation argOutputContainer);

    void FilterFromClassifierToClassifier (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IHoleSizeClassifierImplementation argInputClassifier,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IHoleSizeClassifierImplementation argOutputClassifier);

    void IncludeLayerPairFilter (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        LayerObj_intf.IDrillLayerPairImplementation argLayerPair);

    void ExcludeLayerPairFilter (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        LayerObj_intf.IDrillLayerPairImplementation argLayerPair);

    void ClearAllLayerPairFilters ();
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool IsLayerPairFilter (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        LayerObj_intf.IDrillLayerPairImplementation argLayerPair);

    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.I1)]

    bool IsDefaultFilter ();
    void FilterAndCleanup (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IHoleSizeClassifierImplementation argHoleSizeClassifier);

    /// <summary>
    /// The returned container arrives as an interface pointer that the marshaller wraps in a
    /// runtime-callable wrapper. That wrapper holds a COM reference until it is released.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (
        System.Runtime.InteropServices.UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation CollectByLayerPair (
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        LayerObj_intf.IDrillLayerPairImplementation argLayerPair,
        [System.Runtime.InteropServices.In]
        [System.Runtime.InteropServices.MarshalAs (
            System.Runtime.InteropServices.UnmanagedType.Interface)]
        IHoleSizeClassifierImplementation argClassifier);
}
