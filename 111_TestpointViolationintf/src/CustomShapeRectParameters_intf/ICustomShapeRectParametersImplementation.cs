/*
 * Declares the COM contract for rectangular custom shape parameters. It repeats the base
 * parameters interface member for member and then appends per-corner state. Each corner, chosen by
 * TRectCorner, has an enabled flag and a TRectCornerStyle, both with get/set calls. Two query
 * methods return a one-byte boolean and pass a value back through an out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace CustomShapeRectParameters_intf
{
    /// <summary>
    /// The base members come first in the same order as ICustomShapeBaseParametersImplementation,
    /// which keeps those vtable slots aligned, so corner members must be added after them.
    /// </summary>
    [Guid("7D7E39A6-CC64-58FA-AB84-28DC3FFC902B"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomShapeRectParametersImplementation : CustomShapeBaseParameters_intf.ICustomShapeBaseParametersImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, [Out] out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        void ExportToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] String argPrefix);
        void ImportFromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] String argPrefix);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CornerEnabled([In] RT_PCB.TRectCorner argCorner);
        /// <summary>
        /// The setter's Boolean parameter is marshaled as one byte, matching the getter's return,
        /// so both sides agree on a single-byte flag.
        /// </summary>
        void SetState_CornerEnabled([In] RT_PCB.TRectCorner argCorner, [In][MarshalAs(UnmanagedType.I1)] Boolean argvalue);
        RT_PCB.TRectCornerStyle GetState_CornerStyle([In] RT_PCB.TRectCorner argCorner);
        void SetState_CornerStyle([In] RT_PCB.TRectCorner argCorner, [In] RT_PCB.TRectCornerStyle argvalue);
        /// <summary>
        /// The bool return and the out Boolean are separate one-byte values. The callee writes the
        /// out, and this contract does not say what it holds when the return is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCornerHasTheSameValue([Out][MarshalAs(UnmanagedType.I1)] out Boolean argvalue);
        /// <summary>
        /// Follows the same pattern with a TRectCornerStyle out value in place of a flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAllSameStyle([Out] out RT_PCB.TRectCornerStyle argvalue);
    }
}
