/*
 * Declares two COM-visible interfaces, based on IUnknown rather than IDispatch, through which COM
 * clients reach a bucket-list container implementation and its iterator. A managed interface
 * exposed to COM gets a vtable holding only the members it declares itself. Each interface
 * therefore restates its inherited wrapper, disposal and container members with new. The
 * declaration order of every member fixes its vtable slot. Interface references cross as COM
 * interface pointers and bool values as single bytes, while the container hands out iterators
 * through CreateIterator.
 */
namespace BucketListContainer_intf
{
    /// <summary>
    ///    Generated from IDL interface: IBucketListContainerImplementation
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("bb9aae65-7756-557e-bd79-81d425d0e493")]
    public interface IBucketListContainerImplementation: AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation
    {
        /// <summary>
        /// Restated with new so that this interface's own COM vtable holds the slot; moving,
        /// inserting or deleting any member here shifts every later slot and breaks callers built
        /// against the existing order. The nint result is pointer-sized, so it is 32 bits wide in a
        /// 32-bit process and 64 bits wide in a 64-bit one.
        /// </summary>
        new //virtual
        nint GetOrCreateNativeWrapper();

        new //virtual
        void SetNativeWrapper([System.Runtime.InteropServices.In] nint argValue);

        /// <summary>
        /// The object result is marshalled as a COM interface pointer instead of the default
        /// VARIANT, so the native side receives an interface reference it can call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new //virtual
        object GetOrCreateManagedWrapper();

        new //virtual
        void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 marshalling passes argDestroyNativeWrapper as one byte, zero for false and non-zero
        /// for true, instead of the wider Boolean form COM interop uses by default; the native
        /// signature must use the same width.
        /// </summary>
        new //virtual
        void DoDispose([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The rebuild threshold is read and written as a plain 32-bit int; the signature sets no
        /// range, so any bound is left to the implementation.
        /// </summary>
        int GetRebuildThreshold();

        void SetRebuildThreshold([System.Runtime.InteropServices.In] int argValue);

        /// <summary>
        /// The enum result is returned by value and crosses as its underlying integer type.
        /// </summary>
        AbstractContainerDefs.ContainerKind GetContainerKind();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();

        /// <summary>
        /// The comparer arrives as an interface pointer; nothing in the signature stops a null
        /// reference from being passed.
        /// </summary>
        void SetOnCompare([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argValue);

        void Insert([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        void Delete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        void DeleteAll();

        /// <summary>
        /// At, AtPut and AtInsert address items by a 32-bit int position, and IndexOf answers with
        /// an int; the signatures put no bounds on the index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At([System.Runtime.InteropServices.In] int argi);

        void AtPut([System.Runtime.InteropServices.In] int argi, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        void AtInsert([System.Runtime.InteropServices.In] int argi, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        int IndexOf([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        int Count();

        /// <summary>
        /// Both processing methods take a callback interface, so every call back into the supplied
        /// method is itself a COM call through that pointer.
        /// </summary>
        void ProcessItems([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);

        void ProcessItemsAllowAbort([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]AbstractContainer_intf.IItemFuncMethod argFuncMethod);

        void Rebuild();

        /// <summary>
        /// The bool result crosses as a single byte rather than the default COM Boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool RequiresRebuild();

        /// <summary>
        /// The memory figure is a 32-bit int, so a value above int.MaxValue cannot be represented
        /// by this signature.
        /// </summary>
        int MemoryUsed();

        void Pack();

        void FreeAll();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);

        /// <summary>
        /// argIndex is ref, so it is marshalled as a pointer to an int: the caller must initialise
        /// it, its value goes in, and the implementation may overwrite it before returning.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Search([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey, ref int argIndex);

        void AcceptDuplicates([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new //virtual
        bool Exists([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);

        /// <summary>
        /// CopyTo, Add, Subtract, Intersect and Assign take the base container interface, so any
        /// container implementing it can be passed, not only a bucket-list container.
        /// </summary>
        new //virtual
        void CopyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        new //virtual
        void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        new //virtual
        void Subtract([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        new //virtual
        void Intersect([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        new //virtual
        void Assign([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        /// <summary>
        /// The result is typed as the base iterator interface, so code needing the bucket-list
        /// iterator members must query the result for that interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new //virtual
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator();

        new //virtual
        void InitAfterCreation();

        /// <summary>
        /// argBucketCount is a 32-bit int, and the signature rejects neither zero nor a negative
        /// count.
        /// </summary>
        void InitAfterCreation_IBucketListContainerImplementation([System.Runtime.InteropServices.In] int argBucketCount);
    }

    /// <summary>
    ///    Generated from IDL interface: IBucketListContainerIteratorImplementation
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("d176878f-7dbe-5650-a981-1c71a2d7a0bb")]
    public interface IBucketListContainerIteratorImplementation: AbstractContainer_intf.IContainerIteratorBaseImplementation, AbstractContainer_intf.IContainerIteratorImplementation
    {
        /// <summary>
        /// The iterator restates the same five wrapper and disposal members with new, in the same
        /// order as the container, because its vtable likewise holds only what it declares.
        /// </summary>
        new //virtual
        nint GetOrCreateNativeWrapper();

        new //virtual
        void SetNativeWrapper([System.Runtime.InteropServices.In] nint argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new //virtual
        object GetOrCreateManagedWrapper();

        new //virtual
        void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

        new //virtual
        void DoDispose([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// First and Next return item interface pointers; their signatures do not show what marks
        /// the end of the sequence.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation First();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Next();

        new //virtual
        void ProcessItems([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);

        new //virtual
        void ProcessItemsAllowAbort([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]AbstractContainer_intf.IItemFuncMethod argFuncMethod);

        /// <summary>
        /// Two corners arrive as four separate ints, and nothing in the signature requires x1 to be
        /// at most x2 or y1 to be at most y2.
        /// </summary>
        void SetState_FilterArea([System.Runtime.InteropServices.In] int argx1, [System.Runtime.InteropServices.In] int argy1, [System.Runtime.InteropServices.In] int argx2, [System.Runtime.InteropServices.In] int argy2);

        void Delete([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        new //virtual
        void ChangeOwnerContainer([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNewOwner);

        /// <summary>
        /// Unlike the container's parameterless InitAfterCreation, this one takes a container
        /// interface pointer, as ChangeOwnerContainer above does.
        /// </summary>
        new //virtual
        void InitAfterCreation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        /// <summary>
        /// The spatial filter flag and the four coordinates also have individual getters and
        /// setters, with the flag again crossing as a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_SpatialFilterIsSet();

        int GetProperty_x1();

        int GetProperty_x2();

        int GetProperty_y1();

        int GetProperty_y2();

        void SetProperty_SpatialFilterIsSet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_x1([System.Runtime.InteropServices.In] int argValue);

        void SetProperty_x2([System.Runtime.InteropServices.In] int argValue);

        void SetProperty_y1([System.Runtime.InteropServices.In] int argValue);

        void SetProperty_y2([System.Runtime.InteropServices.In] int argValue);
    }
}
