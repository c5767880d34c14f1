/*
 * Declares the COM-visible container interface. It covers wrapper accessors and disposal, rebuild
 * threshold and kind queries, positional and keyed access, bulk processing through callback
 * interfaces, set-style operations with another container, and iterator creation. Its 36 members
 * take vtable slots 3 to 38 in declaration order after IUnknown's three.
 * IContainerBaseImplementation repeats them in the same order before adding its own.
 */
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using System;

namespace AbstractContainer_intf
{
    /// <summary>
    /// This is the C# interface for the container class
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1c1f6b34-d939-5c4c-856f-77f2f51c79d0")]
    public interface IContainerImplementation : IBaseImplementation
    {
        /// <summary>
        /// nint is pointer-sized, so the native wrapper handle is 4 bytes in a 32-bit process and 8
        /// in a 64-bit one.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        void SetNativeWrapper(nint argValue);
        
        /// <summary>
        /// Marked UnmanagedType.Interface, the object crosses as an IUnknown pointer rather than
        /// the VARIANT that COM interop would use for object by default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// argDestroyNativeWrapper is a by-value bool, so it only flows into the call, and I1 makes
        /// it a single byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        int GetRebuildThreshold();
        
        void SetRebuildThreshold([In] int argValue);
        
        /// <summary>
        /// ContainerKind is int-backed, so the result crosses as a plain 4-byte integer whose
        /// defined values run from 0 to 5.
        /// </summary>
        AbstractContainerDefs.ContainerKind GetContainerKind();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetFirst();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetLast();
        
        void SetOnCompare([In, MarshalAs(UnmanagedType.Interface)] IContainerSortCompare argValue);
        
        void Insert([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        
        void Delete([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        
        void DeleteAll();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation At(int argi);
        
        void AtPut(int argi, [In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        
        void AtInsert(int argi, [In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        
        int Count();
        
        /// <summary>
        /// ProcessItems takes an IItemMethod whose Invoke returns nothing, while
        /// ProcessItemsAllowAbort takes an IItemFuncMethod whose Invoke returns a bool.
        /// </summary>
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] IItemMethod argMethod);
        
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] IItemFuncMethod argFuncMethod);
        
        void Rebuild();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();
        
        int MemoryUsed();
        
        void Pack();
        
        void FreeAll();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation KeyOf([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argItem);
        
        /// <summary>
        /// argIndex is passed by ref, so it must be initialised before the call and may hold a new
        /// value afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Search([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argKey, ref int argIndex);
        
        void AcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Exists([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argItem);
        
        /// <summary>
        /// CopyTo, Add, Subtract, Intersect and Assign each take the other container through this
        /// same interface, so any implementation of it can be passed.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        
        void Add([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        
        void Subtract([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        
        void Intersect([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        
        void Assign([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerIteratorImplementation CreateIterator();
    }
}
