/*
 * Declares the COM contract, based on IUnknown, for the JEDEC variant of a wire-loop
 * implementation object. It extends the generic wire-loop contract with two creation overloads and
 * read-only start angle, end angle and height properties. COM interop builds this interface's
 * vtable only from the members declared here, in source order. That is why the inherited wrapper,
 * state-stack, data-model and wire-loop members are declared again ahead of the JEDEC-specific
 * ones.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.Wirebond;

namespace WireLoopJedec_intf;

/// <summary>
/// The Guid is the IID that native callers query for. Changing it, or reordering, inserting or
/// removing any member below, moves vtable slots and breaks binary compatibility with code built
/// against this layout.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5a74a8f5-bd2f-5ec6-b2ba-146e0eebc9e0")]
public interface IWireLoopJedecImplementation : WireLoop_intf.IWireLoopImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
    /// <summary>
    /// The native-wrapper pointer and the managed-wrapper object are each exposed as a
    /// get-or-create and set pair, so one wrapper of each kind can be attached to this
    /// implementation.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// MarshalAs I1 passes the flag as a single byte rather than the default COM boolean, so both
    /// sides must agree on that width.
    /// </summary>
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
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new TCoordRectWrapper Get_BoundingRectangle();
    new void InitAfterCreation();
    IntPtr GetProperty_PCBDMObjectWeakRef();
    new void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_ClientMapper GetProperty_PCBDMObject();
    void RemoveCachedDMPointers();
    void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SupportsIntf([In] Guid argIID, IntPtr argIntf);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);
    new void DestroyPCBDMObject();
    /// <summary>
    /// Re-declaring the base wire-loop initializer here keeps its slot before the JEDEC
    /// initializers, so callers using either interface find it at the position they expect.
    /// </summary>
    new void InitAfterCreation_IWireLoopImplementation(RT_PCB.TWirebondStandard argWirebondStandard);
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCBDM_WireLoop GetState_DMWireLoop();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptorString();
    new int GetState_Count();
    new TCoordPointWrapper GetState_Point(int argStartHeight, int argEndHeight, int argLength, int argIndex);
    new RT_PCB.TWirebondStandard GetProperty_Standard();
    /// <summary>
    /// The two overloads occupy separate, consecutive vtable slots: first the standard-only form,
    /// then the form that also sets the start angle, end angle and height.
    /// </summary>
    void InitAfterCreation_IWireLoopJedecImplementation(RT_PCB.TWirebondStandard argWirebondStandard);
    void InitAfterCreation_IWireLoopJedecImplementation(RT_PCB.TWirebondStandard argWirebondStandard, double argStartAngle, double argEndAngle, int argHeight);
    /// <summary>
    /// The angles and height are read-only through this interface. They can only be supplied
    /// through the second creation overload.
    /// </summary>
    double GetProperty_StartAngle();
    double GetProperty_EndAngle();
    new int GetProperty_Height();
    }
