/*
 * Declares a COM contract for a wirebond template. It covers attaching native and managed
 * wrappers, disposal, saving and restoring state, copying, bounding-rectangle queries, binding to
 * a PCB data model object, and reading the template's id, name, start and end connect styles and
 * wire loop.
 */
using System;
using System.Runtime.InteropServices;

namespace WirebondTemplate_intf
{

[ComVisible(true)]
[GuidAttribute("2c774c31-ba4a-52cc-b033-f752b0f9af61")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWirebondTemplateImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// nint values here and below carry pointer-sized native handles, so they are 32 bits in a
    /// 32-bit process and 64 bits in a 64-bit one.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// I1 marshals the flag as a single byte rather than the four-byte Win32 BOOL, and the bool
    /// returns below are marshaled the same way.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(RT_PCB.TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four corner coordinates come back through ref integers rather than a returned structure.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    void InitAfterCreation();
    nint GetProperty_PCBDMObjectWeakRef();
    void SetProperty_PCBDMObjectWeakRef([In] nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
    void RemoveCachedDMPointers();
    void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SupportsIntf([In] Guid argIID, nint argIntf);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);
    void DestroyPCBDMObject();
    /// <summary>
    /// Strings here and in the Id and Name accessors cross as BSTRs, which the interop marshaler
    /// allocates and frees on each call.
    /// </summary>
    void InitAfterCreation_IWirebondTemplateImplementation([In, MarshalAs(UnmanagedType.BStr)] string argName, RT_PCB.TWirebondConnectStyle argStartStyle, RT_PCB.TWirebondConnectStyle argEndStyle, [In, MarshalAs(UnmanagedType.Interface)] WireLoop_intf.IWireLoopImplementation argWireLoop);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Wirebond.IPCBDM_WirebondTemplate GetState_DMWirebondTemplate();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Id();
    void SetState_Id([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    [return: MarshalAs(UnmanagedType.Interface)]
    WireLoop_intf.IWireLoopImplementation GetState_WireLoop();
    RT_PCB.TWirebondConnectStyle GetState_StartStyle();
    RT_PCB.TWirebondConnectStyle GetState_EndStyle();
}

} // WirebondTemplate_intf
