/*
 * Extends IContainerIteratorImplementation and IBaseImplementation into the COM interface for an
 * iterator. It redeclares all twelve inherited iterator members in their original order, then adds
 * InitAfterCreation plus getters and setters for a filter flag and four coordinates. Redeclaring
 * is needed because an IUnknown-based COM interface exposes only its own members in its vtable.
 */
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using System;

namespace AbstractContainer_intf
{
    /// <summary>
    /// Interface providing access to the C++ iterator from within C#
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f1ef8aa7-64c8-5850-a0d7-d88d84d87d2d")]
    public interface IContainerIteratorBaseImplementation : IContainerIteratorImplementation, IBaseImplementation
    {
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation First();

        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Next();

        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] IItemMethod argMethod);

        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] IItemFuncMethod argFuncMethod);

        /// <summary>
        /// SetState_FilterArea takes x1, y1, x2 and y2 in that order, and the same four names
        /// appear as properties below.
        /// </summary>
        void SetState_FilterArea(int argx1, int argy1, int argx2, int argy2);

        void Delete([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);

        void ChangeOwnerContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNewOwner);

        /// <summary>
        /// InitAfterCreation takes the container as IContainerImplementation. With twelve
        /// redeclared members ahead of it in slots 3 to 14, it sits in vtable slot 15.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SpatialFilterIsSet();

        int GetProperty_x1();

        int GetProperty_x2();

        int GetProperty_y1();

        int GetProperty_y2();

        /// <summary>
        /// The setters come after all the getters and run x1, x2, y1, y2; the vtable follows this
        /// declaration order, not the names.
        /// </summary>
        void SetProperty_SpatialFilterIsSet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_x1([In] int argValue);

        void SetProperty_x2([In] int argValue);

        void SetProperty_y1([In] int argValue);

        void SetProperty_y2([In] int argValue);
    }
}
