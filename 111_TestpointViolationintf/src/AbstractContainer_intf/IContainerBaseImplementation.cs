/*
 * Extends IContainerImplementation and IBaseImplementation into the COM interface that native code
 * sees for a container. It redeclares every IContainerImplementation member with the same
 * signature and in the same order, then adds InitAfterCreation at the end. The redeclaration is
 * needed because an IUnknown-based COM interface carries only its own declared members in its
 * vtable. Without it, callers reaching this interface would find none of the inherited methods.
 */
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using System;

namespace AbstractContainer_intf
{
    /// <summary>
    /// The lowest level C# interface, providing the method for creating the underlying C++ object (along with some other methods)!
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5c488454-b1f5-5195-b503-62f07cee86c2")]
    public interface IContainerBaseImplementation : IContainerImplementation, IBaseImplementation
    {
        /// <summary>
        /// The layout is IUnknown's three slots followed by these 37 members, so
        /// GetOrCreateNativeWrapper sits in slot 3 and InitAfterCreation in slot 39. Inserting or
        /// reordering a member shifts every later slot for native callers.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// Marked UnmanagedType.Interface, an object return or argument crosses as an IUnknown
        /// pointer rather than a VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        int GetRebuildThreshold();

        void SetRebuildThreshold([In] int argValue);

        AbstractContainerDefs.ContainerKind GetContainerKind();

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();

        /// <summary>
        /// SetOnCompare, ProcessItems and ProcessItemsAllowAbort take callback interfaces marshaled
        /// as COM pointers. The two processing methods differ in that the Invoke of IItemFuncMethod
        /// returns a bool, while the Invoke of IItemMethod returns nothing.
        /// </summary>
        void SetOnCompare([In, MarshalAs(UnmanagedType.Interface)] IContainerSortCompare argValue);

        void Insert([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        void Delete([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        void DeleteAll();

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At(int argi);

        void AtPut(int argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        void AtInsert(int argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);

        int Count();

        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] IItemMethod argMethod);

        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] IItemFuncMethod argFuncMethod);

        void Rebuild();

        [return: MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();

        int MemoryUsed();

        void Pack();

        void FreeAll();

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);

        /// <summary>
        /// argIndex is passed by ref, so the caller must initialise it and the callee may overwrite
        /// it; the bool result crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Search([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey, ref int argIndex);

        /// <summary>
        /// I1 marshaling on AcceptDuplicates and the other bool members matches a one-byte native
        /// bool instead of the two-byte VARIANT_BOOL that COM interop uses by default.
        /// </summary>
        void AcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Exists([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);

        /// <summary>
        /// CopyTo through Assign take the base IContainerImplementation, so any container
        /// implementing it can be passed, not only this derived interface.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);

        void Add([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);

        void Subtract([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);

        void Intersect([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);

        void Assign([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerIteratorImplementation CreateIterator();

        /// <summary>
        /// InitAfterCreation is the one member absent from IContainerImplementation, so it is
        /// reachable only through this interface, in its last slot.
        /// </summary>
        void InitAfterCreation();
    }
}
