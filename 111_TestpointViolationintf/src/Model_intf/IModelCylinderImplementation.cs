/*
 * Declares a COM interface through which native and managed code share one cylinder-type 3D model
 * object, covering wrapper handles, data-model links, saved state, persistence, hashing, meshes
 * and placement. Because the interface is IUnknown-based, callers bind to each method by its
 * position in the table, not by its name, so the order of the declarations below is the contract.
 * The members of the listed base interfaces are declared again here, since COM interop builds the
 * table only from members written in this interface. Height and radius, declared last, are the
 * only members beyond the ones it shares with its base interfaces.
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
    /// The Guid attribute supplies the interface identifier that native callers pass to
    /// QueryInterface, so changing it stops existing native binaries from obtaining this interface.
    /// InterfaceIsIUnknown means no IDispatch slots come before the first method.
    /// </summary>
    [ComVisible(true)]
    [Guid("80a54bd8-e067-5821-830a-c3ccce6930ff")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelCylinderImplementation : Model_intf.IModelGenericImplementation, Model_intf.IModelImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Raw handles travel as nint, so their width follows the process: 4 bytes in a 32-bit
        /// process and 8 in a 64-bit one. The marshaler does no reference counting on them.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// Marshaling as Interface hands the object across as a COM interface pointer, so the
        /// receiving side gets a reference-counted COM object and not a managed reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The I1 attribute sends the flag as a single byte. Without it, bool would use a wider
        /// default marshaling type, and a native side that reads one byte would see a different
        /// argument layout.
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
        /// All four coordinates are passed by ref, so the caller must initialise them and the
        /// callee overwrites them in place.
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
        /// <summary>
        /// BStr strings are length-prefixed and allocated by the COM allocator. The marshaler
        /// converts them to and from .NET strings, and a null string crosses as a null BSTR.
        /// </summary>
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
        /// GetState returns three rotations and an integer through out parameters, and SetState
        /// takes the same four values in the same order, so the results of one call can be passed
        /// straight to the other.
        /// </summary>
        void GetState(out double argRotX, out double argRotY, out double argRotZ, out int argDz);
        void SetState(double argRotX, double argRotY, double argRotZ, int argDz);
        void Initialise();
        Guid ID();
        uint Checksum();
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The stream arrives as a raw pointer and not as an interface, so the marshaler adds or
        /// releases no reference for it.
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
        /// These two overloads differ only in the matrix type. COM has no overloading, so each
        /// takes its own slot in declaration order and native callers tell them apart by position
        /// alone. Swapping the two lines would swap which matrix format each slot fills.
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
        /// Both getters come before both setters, so the native table expects the order get height,
        /// get radius, set height, set radius. Interleaving the getters and setters would shift the
        /// slots of the last three.
        /// </summary>
        int GetProperty_Height();
        int GetProperty_Radius();
        void SetProperty_Height([In] int argValue);
        void SetProperty_Radius([In] int argValue);
    }
}
