/*
 * Declares the COM contract for donut-shaped custom shape parameters. It repeats every member of
 * the base parameters interface in the same order, then appends width, outer diameter and
 * mid-radius accessors. Width and outer diameter have get/set pairs, and all three values are
 * plain ints passed by value.
 */
using System;
using System.Runtime.InteropServices;

namespace CustomShapeDonutParameters_intf
{
    /// <summary>
    /// Repeating the base members first keeps their vtable slots identical to
    /// ICustomShapeBaseParametersImplementation, so a native pointer to this interface also works
    /// through the base layout. The shape-specific members must stay after them.
    /// </summary>
    [Guid("2FC9921E-3789-5A60-8F1A-A9EAD8A264B5"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomShapeDonutParametersImplementation : CustomShapeBaseParameters_intf.ICustomShapeBaseParametersImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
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
        /// <summary>
        /// Width and outer diameter are set independently, and nothing in this contract ties them
        /// to each other or to the mid-radius.
        /// </summary>
        int GetSatete_Width();
        void SetSatete_Width([In] int argValue);
        int GetSatete_OuterDiameter();
        void SetSatete_OuterDiameter([In] int argValue);
        /// <summary>
        /// No setter accompanies GetState_MidRadius in this interface, so the value can only be
        /// read here.
        /// </summary>
        int GetState_MidRadius();
    }
}
