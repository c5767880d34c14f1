/*
 * Declares COM-visible interfaces for a container and for an iterator over it. The container
 * exposes indexed access, insertion and deletion, keyed search, set operations against other
 * containers, rebuild control, and a second initializer that takes a coordinate region. The
 * iterator either comes from CreateIterator or is set up with InitAfterCreation on a container,
 * and ChangeOwnerContainer can later rebind it. Its filter area of four 32-bit coordinates plus a
 * flag can be set in one call through SetState_FilterArea or piece by piece through the property
 * setters. Both interfaces use IUnknown vtable layout with one-byte booleans and 32-bit integers.
 */
#pragma warning disable
#nullable disable
using static RT_BAS.Pascal;
using static RT_BAS.PascalTypes;
using static RT_BAS.ScannerTypes;
using static RT_BAS.Utils;
using static RT_Generic.Generic;
using EventSender_intf;
using ExpressionScriptVariables_intf;
using System;
using System.Runtime.InteropServices;

namespace FTreeContainer_intf
{
    /// <summary>
    /// .NET interop does not carry base-interface members into an IUnknown-derived vtable. Only the
    /// members declared below, in this order after the IUnknown slots, form this interface's
    /// layout, whatever the three listed base interfaces declare. Reordering or removing one shifts
    /// every later slot.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("7f454b28-9dd0-5600-aab5-fc2a2db77fcf")]
    public interface IFTreeContainerImplementation : AbstractContainer_intf.IContainerBaseImplementation, AbstractContainer_intf.IContainerImplementation, BaseImplementation_intf.IBaseImplementation
    {
        System.IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(System.IntPtr argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The rebuild threshold is exchanged as a 32-bit integer. These declarations put no range
        /// on it and do not say how it relates to RequiresRebuild.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetRebuildThreshold();
        void SetRebuildThreshold([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
        /// <summary>
        /// The enum has no MarshalAs, so it crosses as its underlying integer type.
        /// </summary>
        AbstractContainerDefs.ContainerKind GetContainerKind();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetFirst();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetLast();
        /// <summary>
        /// The comparison is supplied as an interface pointer, not a delegate, so the callback
        /// crosses the COM boundary as an ordinary interface.
        /// </summary>
        void SetOnCompare([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerSortCompare argValue);
        void Insert([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void Delete([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void DeleteAll();
        /// <summary>
        /// At, AtPut and AtInsert all take a 32-bit index. Nothing here fixes whether indices start
        /// at zero or one, or what happens out of range.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation At([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi);
        void AtPut([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        void AtInsert([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argi, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        /// <summary>
        /// IndexOf returns a 32-bit position. The value used for an absent item is not fixed by
        /// this declaration.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int IndexOf([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int Count();
        /// <summary>
        /// ProcessItems and ProcessItemsAllowAbort differ only in the callback interface they
        /// accept, IItemMethod versus IItemFuncMethod.
        /// </summary>
        void ProcessItems([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        void ProcessItemsAllowAbort([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        void Rebuild();
        /// <summary>
        /// Returns a one-byte boolean, which pairs with the parameterless Rebuild above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool RequiresRebuild();
        /// <summary>
        /// The result is a 32-bit integer, so any amount above Int32.MaxValue cannot be represented
        /// through this call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int MemoryUsed();
        void Pack();
        void FreeAll();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation KeyOf([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        /// <summary>
        /// argIndex is an in/out 32-bit value passed by reference, so Search can report a position
        /// alongside its one-byte boolean result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Search([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argKey, ref int argIndex);
        /// <summary>
        /// The switch is a one-byte boolean. Its effect on Insert or Search is not visible in these
        /// declarations.
        /// </summary>
        void AcceptDuplicates([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Exists([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argItem);
        /// <summary>
        /// CopyTo, Add, Subtract, Intersect and Assign each take the other container as an [In]
        /// interface pointer. The argument is input to the call, and any change it causes happens
        /// inside the callee.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Add([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Subtract([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Intersect([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        void Assign([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        /// <summary>
        /// The return type is the general iterator interface, not
        /// IFTreeContainerIteratorImplementation. A caller needs a QueryInterface or cast to reach
        /// the filter members declared below.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerIteratorImplementation CreateIterator();
        void InitAfterCreation();
        /// <summary>
        /// This initializer uses a distinct name rather than an overload. Its region parameter has
        /// no MarshalAs, so that type's default marshaling applies.
        /// </summary>
        void InitAfterCreation_IFTreeContainerImplementation([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRegion);
    }

    /// <summary>
    /// This interface has its own Guid and follows the same rule as the container: only the members
    /// listed here, in this order, make up its vtable after IUnknown.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("9c01e1f8-e7ca-5f18-8eae-e6707efd846d")]
    public interface IFTreeContainerIteratorImplementation : AbstractContainer_intf.IContainerIteratorBaseImplementation, AbstractContainer_intf.IContainerIteratorImplementation, BaseImplementation_intf.IBaseImplementation
    {
        System.IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(System.IntPtr argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// First and Next each return a contained object as an interface pointer. The value that
        /// marks the end of iteration is not fixed by these declarations.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation First();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Next();
        void ProcessItems([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argMethod);
        void ProcessItemsAllowAbort([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        /// <summary>
        /// Sets all four 32-bit coordinates in one call. The same values are also readable and
        /// writable one by one through the property accessors below.
        /// </summary>
        void SetState_FilterArea([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy2);
        void Delete([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP);
        /// <summary>
        /// Rebinds an existing iterator to another container passed as an [In] interface pointer.
        /// InitAfterCreation takes a container the same way when the iterator is first set up.
        /// </summary>
        void ChangeOwnerContainer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNewOwner);
        void InitAfterCreation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argContainer);
        /// <summary>
        /// The flag is returned as a one-byte boolean. It is a separate property from the four
        /// coordinates, so reading it does not read them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_SpatialFilterIsSet();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetProperty_x1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetProperty_x2();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetProperty_y1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetProperty_y2();
        /// <summary>
        /// Each setter changes a single value. The only member here that sets the coordinates
        /// together is SetState_FilterArea, and nothing in this interface ties the flag to them.
        /// </summary>
        void SetProperty_SpatialFilterIsSet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_x1([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
        void SetProperty_x2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
        void SetProperty_y1([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
        void SetProperty_y2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    }
}
