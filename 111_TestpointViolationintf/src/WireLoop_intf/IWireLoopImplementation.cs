/*
 * Declares the COM contract, based on IUnknown, for a generic wire-loop implementation object. It
 * combines managed and native wrapper management, the contained-object state stack, binding to a
 * client data model and wire-loop geometry queries. Members inherited from the base interfaces are
 * declared again because COM interop lays out the vtable only from this interface's own
 * declarations. The JEDEC interface repeats this same sequence before adding its own members.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.Wirebond;

namespace WireLoop_intf;

/// <summary>
/// The Guid is this interface's IID. The member order below defines the vtable, so native
/// implementers depend on it exactly.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("46a3859c-5a8c-5465-9e76-b689de5de0a0")]
public interface IWireLoopImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    IntPtr GetProperty_vQuadTreeNode();
    new void SetProperty_vQuadTreeNode([In] IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
    new void PushSelfOnly();
    new void PushState(TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four ref ints return the low and high corners as raw integers, while
    /// Get_BoundingRectangle returns the same kind of box as one wrapper value.
    /// </summary>
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new TCoordRectWrapper Get_BoundingRectangle();
    new void InitAfterCreation();
    IntPtr GetProperty_PCBDMObjectWeakRef();
    new void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ClientMapper GetProperty_PCBDMObject();
    void RemoveCachedDMPointers();
    /// <summary>
    /// The client mapper passed in becomes the data-model object read back through
    /// GetProperty_PCBDMObject. The weak-reference pointer property is a separate raw IntPtr.
    /// </summary>
    new void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SupportsIntf([In] Guid argIID, IntPtr argIntf);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);
    new void DestroyPCBDMObject();
    /// <summary>
    /// The wirebond standard is supplied at creation, and GetProperty_Standard reads it back later.
    /// </summary>
    void InitAfterCreation_IWireLoopImplementation(RT_PCB.TWirebondStandard argWirebondStandard);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_WireLoop GetState_DMWireLoop();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorString();
    int GetState_Count();
    /// <summary>
    /// Each point is computed from the supplied start height, end height and length plus the index,
    /// rather than from stored coordinates. GetState_Count is the companion query.
    /// </summary>
    TCoordPointWrapper GetState_Point(int argStartHeight, int argEndHeight, int argLength, int argIndex);
    RT_PCB.TWirebondStandard GetProperty_Standard();
    }
