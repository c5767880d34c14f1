/*
 * Declares the COM interface for iterating a container. It covers wrapper accessors and disposal,
 * First and Next to walk contained objects, callback-based processing, a four-coordinate filter
 * area, deletion of an item, and moving to another owner container. Its twelve members fill vtable
 * slots 3 to 14 after IUnknown's three.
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
    [Guid("0ec1b401-1c8e-508c-a53d-e196227d33b1")]
    public interface IContainerIteratorImplementation : IBaseImplementation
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
        /// The filter area is given as four plain ints, x1, y1, x2 and y2.
        /// </summary>
        void SetState_FilterArea(int argx1, int argy1, int argx2, int argy2);
        
        void Delete([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        
        /// <summary>
        /// ChangeOwnerContainer takes the new owner as IContainerImplementation, so any object
        /// implementing that interface can be passed.
        /// </summary>
        void ChangeOwnerContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNewOwner);
    }
}
