/*
 * Declares the COM vtable contract for a sphere model object. It starts with native and managed
 * wrapper handles, state copying and data-model binding, then model properties, raw data and
 * hashes, meshes, transforms and assembly export, and ends with the radius pair. The interface is
 * IUnknown-based, so callers bind to it through the vtable in declaration order. Inserting,
 * removing or reordering any member shifts every later slot.
 */
using System;
using System.Runtime.InteropServices;

namespace Model_intf;

/// <summary>
/// The Guid fixes the interface ID both sides query for, and IUnknown layout rules out IDispatch
/// late binding. The CLR builds the vtable only from the members declared here, which is why the
/// inherited wrapper, state and data-model members are declared again at the top in a fixed order.
/// </summary>
[ComVisible(true)]
[Guid("13d27a95-ab3f-58bc-803a-a77590ee9906")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IModelSphereImplementation : IModelGenericImplementation, IModelImplementation,
    PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation,
    ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// nint values cross as raw pointer-sized integers, so the marshaler does no conversion or
    /// reference counting on them.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    /// <summary>
    /// The object is marshaled as an interface pointer, so a managed caller gets the managed object
    /// or a runtime callable wrapper and casts it to the type it needs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// I1 marshals the bool as a single byte rather than the default four-byte Win32 BOOL.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
                RT_PCB.TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(RT_PCB.TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four corners are ref, so the caller's values go in and the implementation may overwrite
    /// them. Get_BoundingRectangle below returns a rectangle struct by value instead.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    void InitAfterCreation();
    nint GetProperty_PCBDMObjectWeakRef();
    void SetProperty_PCBDMObjectWeakRef([In] nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
    void RemoveCachedDMPointers();
    void SetDataModel([In, MarshalAs(UnmanagedType.Interface)]
            PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SupportsIntf([In] Guid argIID, nint argIntf);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);
    void DestroyPCBDMObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    IRealModelImplementation GetProperty_RealModel();
    void SetProperty_RealModel([In, MarshalAs(UnmanagedType.Interface)]
            IRealModelImplementation argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Embed();
    void SetProperty_Embed([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);
    RT_PCB.T3DModelType GetProperty_ModelType();
    void SetProperty_ModelType([In] RT_PCB.T3DModelType argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Model.IPCBDM_Model GetProperty_DMModel();
    void SetProperty_DMModel([In, MarshalAs(UnmanagedType.Interface)]
            PCBDataModel.Interfaces.Model.IPCBDM_Model argValue);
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
    /// Strings travel as BSTRs that the marshaler allocates and frees, and a null string becomes a
    /// null BSTR.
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
    /// GetState returns three rotations and a dz through out parameters in the same order and types
    /// that SetState takes, so values read can be passed straight back.
    /// </summary>
    void GetState(out double argRotX, out double argRotY, out double argRotZ, out int argDz);
    void SetState(double argRotX, double argRotY, double argRotZ, int argDz);
    void Initialise();
    Guid ID();
    uint Checksum();
    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The stream arrives as a raw pointer, not a marshaled interface, so the runtime makes no
    /// AddRef or Release for it.
    /// </summary>
    void WriteToStream([In] nint argStream);
    [return: MarshalAs(UnmanagedType.BStr)]
    string RawModelData_TempFile();
    void AddTo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper,
               [In, MarshalAs(UnmanagedType.Interface)] object argITransformation,
               [In, MarshalAs(UnmanagedType.BStr)] string argName);
    void AddToAssembly([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper,
                       [In] int argssemblyIndex,
                       [In, MarshalAs(UnmanagedType.Interface)] object argITransformation,
                       [In, MarshalAs(UnmanagedType.BStr)] string argName);
    /// <summary>
    /// AddToAssembly2 differs from AddToAssembly only by the trailing uint color, and takes its own
    /// slot right after it.
    /// </summary>
    void AddToAssembly2([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper,
                        [In] int argssemblyIndex,
                        [In, MarshalAs(UnmanagedType.Interface)] object argITransformation,
                        [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] uint argColor);
    void ExportToStep([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetRawModelData_String();
    void SetRawModelData_String([In, MarshalAs(UnmanagedType.BStr)] string argDataString);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMD5Hash();
    void SetFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDataHash([In, MarshalAs(UnmanagedType.BStr)] string argHashType);
    DX_BoundingBox.TDXBBox GetIdentityBounds();
    void TransformMesh_ModelToComponent([In, MarshalAs(UnmanagedType.Interface)] object argShapeCollection);
    /// <summary>
    /// The mesh accessors return untyped interface pointers, and callers cast the result to the
    /// mesh type they expect.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] object CopyIdentityMesh_Blocking();
    [return: MarshalAs(UnmanagedType.Interface)] object GetIdentityMesh_NonBlocking();
    [return: MarshalAs(UnmanagedType.Interface)] object GetIdentityMesh_Blocking();
    [return: MarshalAs(UnmanagedType.Interface)] object CopyMesh_Blocking();
    [return: MarshalAs(UnmanagedType.Interface)] object CopyMesh_NonBlocking();
    [return: MarshalAs(UnmanagedType.Interface)] object GetMesh_NonBlocking();
    /// <summary>
    /// The two overloads differ only in the matrix struct written through out. Each takes its own
    /// vtable slot in this order.
    /// </summary>
    void GetTransform_ModelToComponent(out D3DX9.TD3DXMatrix argM);
    void GetTransform_ModelToComponent(out F3Dutils.TMatD4 argM);
    [return: MarshalAs(UnmanagedType.Interface)]
    IModelImplementation ReplicateToGeneric();
    nint GetMechanicalShape();
    nint GetMechanicalShapeMesh();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB3DInterface.IPCB_MeshPartIterator MeshPartIterator();
    int GetProperty_Radius();
    void SetProperty_Radius([In] int argValue);
}
