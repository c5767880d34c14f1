/*
 * Declares the COM vtable contract for the real model object that IModelSphereImplementation
 * returns from GetProperty_RealModel. It repeats the same leading wrapper, state-copy and
 * data-model members, then adds stored identity, checksum, rotations, dz and file name. These are
 * followed by a reference count, bounds and meshes, assembly export, transforms, raw data and
 * hashes. A bulk SetState comes last, and as an IUnknown-based interface its slots follow
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Model_intf;

/// <summary>
/// This has its own IID. The base members are redeclared first, because the CLR lays out the vtable
/// only from this interface's own declarations.
/// </summary>
[ComVisible(true)]
[Guid("e440cb3b-7ecd-5c41-b0af-a9616c3f1a36")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IRealModelImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation,
    ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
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
    PCBDataModel.Interfaces.Model.IPCBDM_RealModel GetProperty_DMRealModel();
    void SetProperty_DMRealModel([In, MarshalAs(UnmanagedType.Interface)]
            PCBDataModel.Interfaces.Model.IPCBDM_RealModel argValue);
    uint GetProperty_CheckSumWithoutHeader();
    long GetProperty_DataSize();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Hash();
    /// <summary>
    /// The plain checksum has a setter, but the checksum without header, the data size and the hash
    /// are read-only through this interface.
    /// </summary>
    uint GetProperty_CheckSum();
    void SetProperty_CheckSum([In] uint argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Filename();
    void SetProperty_Filename([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    Guid GetProperty_ID();
    void SetProperty_ID([In] Guid argValue);
    double GetProperty_RotX();
    void SetProperty_RotX([In] double argValue);
    double GetProperty_RotY();
    void SetProperty_RotY([In] double argValue);
    double GetProperty_RotZ();
    void SetProperty_RotZ([In] double argValue);
    int GetProperty_Dz();
    void SetProperty_Dz([In] int argValue);
    /// <summary>
    /// Like every bool in this interface, this result is marshaled as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_HasModelData();
    /// <summary>
    /// The shape collection comes back as an untyped interface pointer, and callers cast it to the
    /// type they expect.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] object GetShapeCollection();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ReportMeshingFail();
    void SetProperty_ReportMeshingFail([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void Export_ToParameters_General([In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_General([In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// These count methods are ordinary vtable entries, separate from IUnknown's AddRef and
    /// Release, which the runtime issues on its own for the interface pointer.
    /// </summary>
    void IncRefCount();
    int RefCount();
    void DecRefCount();
    DX_BoundingBox.TDXBBox GetBounds();
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetMesh_Blocking();
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetMesh_NonBlocking();
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasShapeCollection();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsIdentity();
    void AddTo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper,
               [In, MarshalAs(UnmanagedType.Interface)] object argITransformation,
               [In, MarshalAs(UnmanagedType.BStr)] string argName);
    /// <summary>
    /// The sphere's AddToAssembly2 passes only a color. This version passes the color together with
    /// a one-byte argUseOverrideColor flag.
    /// </summary>
    void AddToAssembly([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IOccWrapper argViewWrapper,
                       [In] int argssemblyIndex,
                       [In, MarshalAs(UnmanagedType.Interface)] object argITransformation,
                       [In, MarshalAs(UnmanagedType.BStr)] string argName,
                       [MarshalAs(UnmanagedType.I1)] bool argUseOverrideColor,
                       uint argColor);
    nint GetMechanicalShape();
    nint GetMechanicalShapeMesh();
    /// <summary>
    /// The two overloads differ only in the matrix struct type written through out, and each keeps
    /// its own slot in this order.
    /// </summary>
    void GetTransform_ModelToComponent(out D3DX9.TD3DXMatrix argM);
    void GetTransform_ModelToComponent(out F3Dutils.TMatD4 argM);
    [return: MarshalAs(UnmanagedType.BStr)]
    string RawModelData_TempFile();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DoRawModelData_TempFile();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetRawModelData_String();
    [return: MarshalAs(UnmanagedType.BStr)]
    string RawModelData_String();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMD5Hash();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_MD5Hash();
    /// <summary>
    /// SetState sets in one call the values the single getters expose, with matching types. These
    /// are the ID as a Guid, the data size as long, the checksum as uint, the three rotations as
    /// double, dz as int, and the file name as a BSTR.
    /// </summary>
    void SetState([In] Guid argID,
                  long argDataSize,
                  uint argChecksum,
                  double argRotX,
                  double argRotY,
                  double argRotZ,
                  int argDz,
                  [In, MarshalAs(UnmanagedType.BStr)] string argFilename);
}
