/*
 * Declares the COM-visible interfaces through which container objects are called across the
 * managed/unmanaged boundary: a list container, a list iterator, a hash-named list container and a
 * sorted list container. Each one is an IUnknown-based interface, so callers bind to its methods
 * by vtable slot in declaration order and find it by the Guid attribute. Container objects,
 * contained items, comparers and item callbacks all cross as COM interface pointers. Booleans
 * cross as one byte, and indexes, counts and coordinates as 32-bit integers. The declaration order
 * and parameter types of every member are therefore part of the binary contract shared with the
 * other side.
 */
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.DataModel.Net.Common;
using System.Runtime.InteropServices;

namespace ListContainer_intf
{
    using AbstractContainerDefs;

    /// <summary>
    /// InterfaceIsIUnknown gives a plain IUnknown vtable with no IDispatch, so late-bound name
    /// lookup is not available. Inserting, removing or reordering any member below shifts every
    /// later slot, and existing callers would then reach the wrong method.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("dc706a61-289c-5e7b-bac9-2d4ac89cc2d9")]
    public interface IListContainerImplementation : AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The base interfaces' members are declared again here because COM interop builds this
        /// interface's vtable only from members declared on it directly. The returned IntPtr is a
        /// raw pointer that the marshaller neither reference-counts nor converts.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// Without MarshalAs(Interface), an Object return on a COM interface would be marshaled as
        /// a VARIANT. With it, the value crosses as an IUnknown interface pointer.
        /// </summary>
        [return : MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        /// <summary>
        /// The wrapper object goes in as an interface pointer, and [In] means nothing is copied
        /// back to the caller.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// I1 makes the flag a single byte instead of the default four-byte Win32 BOOL. A callee
        /// that reads one byte would misread the value without it.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        Int32 GetRebuildThreshold();
        void SetRebuildThreshold([In] Int32 argValue);
        /// <summary>
        /// The enum crosses as its underlying integer value, so both sides must agree on the
        /// numeric values of ContainerKind.
        /// </summary>
        AbstractContainerDefs.ContainerKind GetContainerKind();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();
        /// <summary>
        /// The comparer is passed in as an interface pointer. Sort further down takes the same
        /// interface type as its argument.
        /// </summary>
        void SetOnCompare([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argValue);
        void Insert([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void DeleteAll();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At(Int32 argi);
        void AtPut(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void AtInsert(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        /// <summary>
        /// The position comes back as a plain Int32 return value rather than through an out
        /// parameter.
        /// </summary>
        Int32 IndexOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        Int32 Count();
        /// <summary>
        /// The callback object is passed as an interface pointer, so the callee invokes it through
        /// COM for each item it processes.
        /// </summary>
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        void Rebuild();
        [return : MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();
        Int32 MemoryUsed();
        void Pack();
        void FreeAll();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Search([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey
                                            , ref Int32 argIndex);
        void AcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Exists([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        /// <summary>
        /// These set-style operations take the base IContainerImplementation type, so any container
        /// exposing that interface can be passed, not only list containers.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Add([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Subtract([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Intersect([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Assign([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        [return : MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator();
        void InitAfterCreation();
        void DeleteByIndex(Int32 argIndex);
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At_IListContainerImplementation(Int32 argIndex);
        /// <summary>
        /// The suffix is needed for the same reason as above, since AtPut already has an (Int32,
        /// item) signature.
        /// </summary>
        void AtPut_IListContainerImplementation(Int32 argIndex
                                        , [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argValue);
        /// <summary>
        /// The capacity and count members exchange plain 32-bit integers by value.
        /// </summary>
        void SetCapacity(Int32 argNewCapacity);
        Int32 GetCapacity();
        void SetCount(Int32 argNewCount);
        void SetStorageToFixedArray(Int32 argSize);
        [return : MarshalAs(UnmanagedType.Interface)]
        IListContainerImplementation Replicate();
        /// <summary>
        /// The comparer is passed as an interface pointer with [In], so no reference is marshaled
        /// back.
        /// </summary>
        void Sort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argCompare);
    }

    /// <summary>
    /// The iterator interface has its own Guid and is an IUnknown vtable like the containers, so
    /// the same ordering rule applies.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3a46dc36-fa07-5419-a00f-ad948c8f0259")]
    public interface IListContainerIteratorImplementation : AbstractContainer_intf.IContainerIteratorBaseImplementation, AbstractContainer_intf.IContainerIteratorImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Base-interface members are declared again here so that they occupy slots in this
        /// interface's own vtable.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation First();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Next();
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        /// <summary>
        /// The four coordinates are passed by value as 32-bit integers in the order x1, y1, x2, y2.
        /// </summary>
        void SetState_FilterArea(Int32 argx1
                                            , Int32 argy1
                                            , Int32 argx2
                                            , Int32 argy2);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        /// <summary>
        /// The new owner is typed as the base container interface, so any IContainerImplementation
        /// can be passed.
        /// </summary>
        void ChangeOwnerContainer([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNewOwner);
        /// <summary>
        /// Unlike the parameterless InitAfterCreation on the container interfaces, this one takes
        /// the container as an interface pointer.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);

        /// <summary>
        /// The property accessors follow all the methods in slot order. Getters are listed as x1,
        /// x2, y1, y2, which differs from the parameter order of SetState_FilterArea, so code that
        /// binds by slot must follow this listing.
        /// </summary>
        [return : MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SpatialFilterIsSet();
        Int32 GetProperty_x1();
        Int32 GetProperty_x2();
        Int32 GetProperty_y1();
        Int32 GetProperty_y2();
        /// <summary>
        /// The flag is passed in as a single byte, like the other bool members.
        /// </summary>
        void SetProperty_SpatialFilterIsSet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Each coordinate setter takes one 32-bit value by value, and [In] means nothing is
        /// returned through the argument.
        /// </summary>
        void SetProperty_x1([In] Int32 argValue);
        void SetProperty_x2([In] Int32 argValue);
        void SetProperty_y1([In] Int32 argValue);
        void SetProperty_y2([In] Int32 argValue);
    }


    /// <summary>
    /// The member list matches IListContainerImplementation slot for slot. Only the two suffixed
    /// accessor names differ, and names do not change vtable layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("dc706a61-289c-5e7b-bac9-2d4ac89cc2d9")]
    public interface IListHashContainerImplementation : AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The full member list is declared on this interface for the same reason as in the list
        /// interface: inherited members do not add slots.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        Int32 GetRebuildThreshold();
        void SetRebuildThreshold([In] Int32 argValue);
        AbstractContainerDefs.ContainerKind GetContainerKind();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();
        void SetOnCompare([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argValue);
        void Insert([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void DeleteAll();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At(Int32 argi);
        void AtPut(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void AtInsert(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        Int32 IndexOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        Int32 Count();
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        void Rebuild();
        [return : MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();
        Int32 MemoryUsed();
        void Pack();
        void FreeAll();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Search([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey
                                            , ref Int32 argIndex);
        void AcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Exists([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Add([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Subtract([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Intersect([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Assign([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        [return : MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator();
        void InitAfterCreation();
        void DeleteByIndex(Int32 argIndex);
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At_IListHashContainerImplementation(Int32 argIndex);
        /// <summary>
        /// This sits in the same slot position as AtPut_IListContainerImplementation in the list
        /// interface.
        /// </summary>
        void AtPut_IListHashContainerImplementation(Int32 argIndex
                                        , [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argValue);
        void SetCapacity(Int32 argNewCapacity);
        Int32 GetCapacity();
        void SetCount(Int32 argNewCount);
        void SetStorageToFixedArray(Int32 argSize);
        [return : MarshalAs(UnmanagedType.Interface)]
        IListContainerImplementation Replicate();
        void Sort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argCompare);
    }

    /// <summary>
    /// Although this interface inherits IListContainerImplementation in C#, its vtable is built
    /// only from the members declared here. All list members are therefore repeated in the same
    /// order, followed by one extra member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d664665a-f0aa-53cd-9de2-80d69e0d8878")]
    public interface ISortedListContainerImplementation : IListContainerImplementation, AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// This repeats the list interface's sequence exactly, so the first slots of both
        /// interfaces line up.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return : MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        Int32 GetRebuildThreshold();
        void SetRebuildThreshold([In] Int32 argValue);
        AbstractContainerDefs.ContainerKind GetContainerKind();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();
        void SetOnCompare([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argValue);
        void Insert([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void DeleteAll();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At(Int32 argi);
        void AtPut(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void AtInsert(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        Int32 IndexOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        Int32 Count();
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        void Rebuild();
        [return : MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();
        Int32 MemoryUsed();
        void Pack();
        void FreeAll();
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Search([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey
                                            , ref Int32 argIndex);
        void AcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argB);
        [return : MarshalAs(UnmanagedType.I1)]
        bool Exists([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Add([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Subtract([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Intersect([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Assign([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        [return : MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator();
        void InitAfterCreation();
        void DeleteByIndex(Int32 argIndex);
        [return : MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At_IListContainerImplementation(Int32 argIndex);
        void AtPut_IListContainerImplementation(Int32 argIndex
                                        , [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argValue);
        void SetCapacity(Int32 argNewCapacity);
        Int32 GetCapacity();
        void SetCount(Int32 argNewCount);
        void SetStorageToFixedArray(Int32 argSize);
        [return : MarshalAs(UnmanagedType.Interface)]
        IListContainerImplementation Replicate();
        /// <summary>
        /// This is the last slot shared with IListContainerImplementation.
        /// </summary>
        void Sort([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argCompare);
        /// <summary>
        /// Appending this method after every inherited slot keeps all earlier positions identical
        /// to the list interface. It takes the comparer as an interface pointer.
        /// </summary>
        void InitAfterCreation_ISortedListContainerImplementation([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argCompareFunc);
    }
}
