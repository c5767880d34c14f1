/*
 * Declares two IUnknown-based COM contracts over a data-model safe container: a container wrapper,
 * and an iterator interface that extends the type CreateIterator returns. The container is set up
 * by InitAfterCreation from an IPCBDM_SafeContainer and two converter objects. CastToInterface and
 * CastFromInterface translate between IPCB_ClientDataHandler and IPCBDM_ClientMapper. Rebuild
 * threshold, kind and compare callback each have two accessor sets. Set operations take either a
 * generic container or a typed one, and member order fixes each vtable.
 */
#region ***Namespaces***
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using RT_PCB;
using AbstractContainerDefs;
using BaseImplementation_intf;
using ContainedObject_intf;
using AbstractContainer_intf;
#endregion //***Namespaces***

namespace PCBDMSupport.SafeContainerWrapper_intf
{
    // Interface to a SafeContainerIterator for PCB data.
    [Guid("e3181548-556c-5e2b-a0f7-e53fcb6ca232")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDMContainerIteratorWrapperImplementation : IContainerIteratorImplementation, IBaseImplementation
    {
        // EDPAssemblies.UniversalInterfaces.Support.IBaseImplementation
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);

        // Other Functions
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation First();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Next();
        /// <summary>
        /// Callback form of iteration: ProcessItems takes an IItemMethod, while
        /// ProcessItemsAllowAbort takes an IItemFuncMethod instead.
        /// </summary>
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] IItemMethod argMethod);
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] IItemFuncMethod argFuncMethod);
        /// <summary>
        /// Takes two corner points as four ints, in x1, y1, x2, y2 order.
        /// </summary>
        void SetState_FilterArea(int argx1, int argy1, int argx2, int argy2);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        void ChangeOwnerContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNewOwner);
        /// <summary>
        /// Unlike the container's InitAfterCreation, this one takes only the owning container.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argOwner);
    };

    // Interface to the safecontainer wrapper
    [Guid("4d13c4d4-a7fc-5b81-9237-de9e269c2bb0")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDMSafeContainerWrapperImplementation : IContainerImplementation, IBaseImplementation
    {
        // EDPAssemblies.UniversalInterfaces.Support.IBaseImplementation
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        
        /// <summary>
        /// GetRebuildThreshold and SetRebuildThreshold have twins further down,
        /// GetProperty_RebuildThreshold and SetProperty_RebuildThreshold. Both pairs hold vtable
        /// slots, so neither pair can be dropped without shifting every later slot.
        /// </summary>
        int GetRebuildThreshold();
        void SetRebuildThreshold([In] int argValue);
        /// <summary>
        /// ContainerKind can be read here or through GetProperty_ContainerKind, but it is set only
        /// through SetProperty_ContainerKind.
        /// </summary>
        ContainerKind GetContainerKind();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetFirst();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetLast();
        /// <summary>
        /// The compare callback is set here or through SetProperty_OnCompare, and this interface
        /// has no getter for it.
        /// </summary>
        void SetOnCompare([In, MarshalAs(UnmanagedType.Interface)] IContainerSortCompare argValue);

        void Insert([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        void DeleteAll();
        /// <summary>
        /// Index-based access: At, AtPut and AtInsert take a plain int position, and IndexOf
        /// returns one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation At(int argi);
        void AtPut(int argi, [In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        void AtInsert(int argi, [In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
        int Count();
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] IItemMethod argMethod);
        void ProcessItemsAllowAbort([In, MarshalAs(UnmanagedType.Interface)] IItemFuncMethod argFuncMethod);
        /// <summary>
        /// Rebuild goes with the one-byte RequiresRebuild query and with the rebuild threshold
        /// accessors.
        /// </summary>
        void Rebuild();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean RequiresRebuild();
        /// <summary>
        /// MemoryUsed returns a plain 32-bit int, so the reported figure is limited to the int
        /// range.
        /// </summary>
        int MemoryUsed();
        void Pack();
        void FreeAll();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation KeyOf([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argItem);
        /// <summary>
        /// argIndex is ref, so the caller must initialise it before the call and read it back
        /// afterwards. The one-byte result is returned separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Search([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argKey, ref int argIndex);
        void AcceptDuplicates([MarshalAs(UnmanagedType.I1), In] Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Exists([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argItem);
        /// <summary>
        /// These five take any IContainerImplementation. The typed overloads further down take
        /// either this wrapper interface or a raw IPCBDM_SafeContainer.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        void Add([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        void Subtract([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        void Intersect([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        void Assign([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argContainer);
        /// <summary>
        /// Returns the base iterator interface, which IPCBDMContainerIteratorWrapperImplementation
        /// above extends.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerIteratorImplementation CreateIterator();
        
        // Native PCBDM Functions and Wrapper-Specific Stuff.
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argDMContainer, [In, MarshalAs(UnmanagedType.Interface)] ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper_intf.IConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper argCastToInterface, [In, MarshalAs(UnmanagedType.Interface)] ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler_intf.IConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler argCastFromInterface);
        ContainerKind GetProperty_ContainerKind();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer GetProperty_DMContainer();
        int GetProperty_RebuildThreshold();
        void SetProperty_ContainerKind([In] ContainerKind argValue);
        void SetProperty_OnCompare([In, MarshalAs(UnmanagedType.Interface)] IContainerSortCompare argValue);
        void SetProperty_RebuildThreshold([In] int argValue);
        /// <summary>
        /// Each typed operation is a C# overload, but over COM every declaration is its own vtable
        /// slot in declared order. Native callers therefore reach the two forms by position, not by
        /// name.
        /// </summary>
        void CopyTo_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] IPCBDMSafeContainerWrapperImplementation argDestContainer);
        void CopyTo_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argDestContainer);
        void Add_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] IPCBDMSafeContainerWrapperImplementation argContainer);
        void Add_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argContainer);
        void Subtract_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] IPCBDMSafeContainerWrapperImplementation argContainer);
        void Subtract_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argContainer);
        void Intersect_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] IPCBDMSafeContainerWrapperImplementation argContainer);
        void Intersect_IPCBDMSafeContainerWrapperImplementation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argContainer);
        /// <summary>
        /// CastToInterface maps an IPCB_ClientDataHandler to an IPCBDM_ClientMapper, and
        /// CastFromInterface, declared next, maps the other way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper CastToInterface([In, MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argParam);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ClientDataHandler CastFromInterface([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argParam);
    };
}
