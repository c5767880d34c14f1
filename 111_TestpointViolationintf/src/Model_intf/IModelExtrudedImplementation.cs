/*
 * Declares the COM interface for an extruded 3D model object, through which native code reaches
 * its wrapper handles, data-model links, state stack, persistence, hashing, meshes and transforms.
 * Its members match the cylinder interface slot for slot up to MeshPartIterator, and only the last
 * four integer accessors for the Z extent differ. The layout is IUnknown-based, so callers address
 * methods by position in the table. Every inherited member is therefore written out again in the
 * same order, and any insertion or reordering breaks native code built against the current layout.
 */
using RT_ParameterList;
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using DX_BoundingBox;
using D3DX9;
using F3Dutils;
using ViewWrapperLib_TLB;
using RT_PCB3DInterface;


namespace Model_intf
{
    /// <summary>
    /// The Guid attribute is the identifier native code queries for. It has to stay distinct from
    /// the identifier on the cylinder interface so that a query resolves to exactly one of the two
    /// layouts.
    /// </summary>
    [ComVisible(true)]
    [Guid("e59e32f4-c65f-5f4b-8691-b7f983f4ae4a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelExtrudedImplementation : Model_intf.IModelGenericImplementation, Model_intf.IModelImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Both this getter and the setter below use nint for the native wrapper handle, so managed
        /// code only passes the address along and never dereferences it.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The single flag is marshaled as one byte, matching the one-byte bool returns used
        /// throughout this interface.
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
        /// The four extents are in-out integers written by the callee, so a caller that leaves them
        /// uninitialised cannot tell which values were changed.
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
        /// <summary>
        /// Here the interface pointer goes in by value as a raw nint, unlike SupportsWeakRef below,
        /// where the pointer comes back through an out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);
        void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        Model_intf.IRealModelImplementation GetProperty_RealModel();
        void SetProperty_RealModel([In, MarshalAs(UnmanagedType.Interface)] Model_intf.IRealModelImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Embed();
        void SetProperty_Embed([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.T3DModelType GetProperty_ModelType();
        void SetProperty_ModelType([In] RT_PCB.T3DModelType argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Model.IPCBDM_Model GetProperty_DMModel();
        void SetProperty_DMModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Model.IPCBDM_Model argValue);
        RT_PCB.TCoordPointWrapper GetProperty_Origin();
        void SetProperty_Origin([In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_HasSeenShapeCollection();
        void SetProperty_HasSeenShapeCollection([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetProperty_Rotation();
        void SetProperty_Rotation([In] double argValue);
        RT_PCB.TModelSource GetProperty_ModelSource();
        void SetProperty_ModelSource([In] RT_PCB.TModelSource argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_VaultGUID();
        void SetProperty_VaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemGUID();
        void SetProperty_ItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemRevisionGUID();
        void SetProperty_ItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Hash();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        long GetProperty_DataSize();
        uint GetChecksum();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasShapeCollection();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsStale();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ForceCheck_IsStale();
        /// <summary>
        /// The three double rotations and the integer come out in the same order that SetState
        /// takes them in, so saved values round-trip without reordering.
        /// </summary>
        void GetState(out double argRotX, out double argRotY, out double argRotZ, out int argDz);
        void SetState(double argRotX, double argRotY, double argRotZ, int argDz);
        void Initialise();
        Guid ID();
        uint Checksum();
        /// <summary>
        /// Both parameter-list methods take the list as a COM interface pointer, so the same list
        /// object can be passed to the export and then the import.
        /// </summary>
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The stream pointer is passed raw, so it carries no interface type and no reference
        /// counting by the marshaler.
        /// </summary>
        void WriteToStream([In] nint argStream);
        [return: MarshalAs(UnmanagedType.BStr)]
        string RawModelData_TempFile();
        void AddTo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper, [In, MarshalAs(UnmanagedType.Interface)] object argITransformation, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        void AddToAssembly([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper, [In] int argssemblyIndex, [In, MarshalAs(UnmanagedType.Interface)] object argITransformation, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        void AddToAssembly2([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper, [In] int argssemblyIndex, [In, MarshalAs(UnmanagedType.Interface)] object argITransformation, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] uint argColor);
        void ExportToStep([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRawModelData_String();
        void SetRawModelData_String([In, MarshalAs(UnmanagedType.BStr)] string argDataString);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMD5Hash();
        void SetFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataHash([In, MarshalAs(UnmanagedType.BStr)] string argHashType);
        TDXBBox GetIdentityBounds();
        void TransformMesh_ModelToComponent([In, MarshalAs(UnmanagedType.Interface)] object argShapeCollection);
        [return: MarshalAs(UnmanagedType.Interface)]
        object CopyIdentityMesh_Blocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetIdentityMesh_NonBlocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetIdentityMesh_Blocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        object CopyMesh_Blocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        object CopyMesh_NonBlocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetMesh_NonBlocking();
        /// <summary>
        /// The two overloads differ only in their out matrix type, and each fills a separate table
        /// slot in declaration order.
        /// </summary>
        void GetTransform_ModelToComponent(out TD3DXMatrix argM);
        void GetTransform_ModelToComponent(out TMatD4 argM);
        [return: MarshalAs(UnmanagedType.Interface)]
        Model_intf.IModelImplementation ReplicateToGeneric();
        nint GetMechanicalShape();
        nint GetMechanicalShapeMesh();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshPartIterator MeshPartIterator();
        /// <summary>
        /// Both Z getters precede both Z setters, so the native table order is get min, get max,
        /// set min, set max, and that order must be kept.
        /// </summary>
        int GetProperty_MinZ();
        int GetProperty_MaxZ();
        void SetProperty_MinZ([In] int argValue);
        void SetProperty_MaxZ([In] int argValue);
    }
}
