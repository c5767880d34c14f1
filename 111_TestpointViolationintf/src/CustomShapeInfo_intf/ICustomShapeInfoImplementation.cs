/*
 * Declares the COM contract for a custom shape description that selects a shape kind and hands out
 * parameter objects. Besides the common wrapper, snapshot, copy, bounding-rectangle and data-model
 * members, it exposes GetState_ShapeKind/SetState_ShapeKind and three getters returning the base,
 * rect and donut parameter interfaces. It also offers InitializeCustomShapeParameters and prefixed
 * export and import through a parameter list.
 */
using System;
using System.Runtime.InteropServices;

namespace CustomShapeInfo_intf
{
    /// <summary>
    /// This interface does not derive from ICustomShapeBaseParametersImplementation; it returns
    /// parameter objects through getters instead. Its common members up to DestroyPCBDMObject still
    /// follow the same slot order as the parameter interfaces.
    /// </summary>
    [Guid("1B1B30AA-0E58-5F23-B1BA-09E4A88D99BF"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomShapeInfoImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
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
        RT_PCB.TShapeSubKind GetState_ShapeKind();
        void SetState_ShapeKind([In] RT_PCB.TShapeSubKind argValue);
        /// <summary>
        /// Each getter returns a COM interface pointer typed to one parameter interface, and the
        /// rect and donut types both extend the base type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomShapeBaseParameters_intf.ICustomShapeBaseParametersImplementation GetState_CustomShapeBaseParameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation GetState_CustomShapeRectParameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomShapeDonutParameters_intf.ICustomShapeDonutParametersImplementation GetState_CustomShapeDonutParameters();
        void InitializeCustomShapeParameters();
        /// <summary>
        /// ExportToParameters and ImportFromParameters come after the shape-specific members here,
        /// so their vtable slots differ from those in the parameter interfaces.
        /// </summary>
        void ExportToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] String argPrefix);
        void ImportFromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] String argPrefix);
    }
}
