/*
 * Declares a COM-visible contract for iterating a quad tree container's contained objects, with an
 * optional rectangular spatial filter stored as four integer bounds and a flag. Native code and
 * managed wrappers reach the iterator through these slots, and the lifetime members pair a native
 * handle with a managed object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Pcb.DataModel.Net.Common;
namespace QuadTreeContainer_intf
{
    #region IQuadTreeContainerIteratorImplementation
    /// <summary>
    /// The fixed Guid is the interface identity COM uses. IUnknown-only means callers bind by
    /// vtable slot rather than by name.
    /// </summary>
    [ComVisible(true),
    Guid("75761485-0154-5089-BD40-48A03346E0F3"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQuadTreeContainerIteratorImplementation : AbstractContainer_intf.IContainerIteratorBaseImplementation, AbstractContainer_intf.IContainerIteratorImplementation, BaseImplementation_intf.IBaseImplementation
    // IQuadTreeContainerIteratorImplementation function declarations
    {
        /// <summary>
        /// The base members are redeclared with new because COM interop lays out only an
        /// interface's own members in its vtable. Slots follow declaration order, so reordering,
        /// inserting or removing entries shifts every later slot for native callers.
        /// </summary>
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation First();
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation Next();
        new void ProcessItems([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IItemMethod argMethod);
        new void ProcessItemsAllowAbort([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IItemFuncMethod argFuncMethod);
        new void SetState_FilterArea(int argx1, int argy1, int argx2, int argy2);
        new void Delete([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP);
        new void ChangeOwnerContainer([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNewOwner);
        new void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argContainer);
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as one byte instead of the default four-byte Win32
        /// BOOL, matching the other bool members here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SpatialFilterIsSet();
        int GetProperty_x1();
        int GetProperty_x2();
        int GetProperty_y1();
        int GetProperty_y2();
        void SetProperty_SpatialFilterIsSet([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_x1([In] int argValue);
        void SetProperty_x2([In] int argValue);
        void SetProperty_y1([In] int argValue);
        void SetProperty_y2([In] int argValue);
    };
    #endregion IQuadTreeContainerIteratorImplementation
}
