/*
 * Declares two COM-visible interfaces that native code can call on a .NET model object:
 * IModelImplementation, and IModelGenericImplementation, which extends it by one member. Both are
 * IUnknown-based, so the runtime builds each vtable only from the members listed in that
 * interface, in source order. Inherited members are therefore repeated with new ahead of the added
 * ones, which gives them slots here and keeps their positions fixed. Strings cross as BSTRs,
 * booleans as one-byte values, and native objects such as wrappers, streams and shapes as
 * pointer-sized integers. No behaviour lives here; implementing classes supply it.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using RT_ParameterList;
using D3DX9;
using F3Dutils;
using ViewWrapperLib_TLB;
using DX_BoundingBox;
using RT_PCB3DInterface;
using PCBDataModel.Interfaces.Model;
using PCBDataModel.Interfaces.ClientMapper;
using BaseImplementation_intf;
using ContainedObject_intf;
using PCBDMSupport.DataModelWrapper_intf;

namespace Model_intf
{
    /// <summary>
    /// The Guid is this interface's IID, the value QueryInterface is asked for; changing it makes
    /// the interface a different one to every existing caller.
    /// </summary>
    [ComVisible(true)]
    [Guid("0cfcad62-9ca0-5281-96fe-f964fe3a2e8a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelImplementation : IPCBDataModelWrapperImplementation
    {
        /// <summary>
        /// Members marked new hide same-named members of the inherited interfaces. An IUnknown
        /// interface gets no vtable slots for inherited members, so repeating them creates slots
        /// here. Their order sets the slot numbers, so inserting, removing or reordering any line
        /// shifts every later slot for native callers.
        /// </summary>
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        /// <summary>
        /// Marshalled as a COM interface pointer, so the managed wrapper reaches native code as an
        /// object reference the runtime can reference-count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// I1 makes the flag a single byte rather than the default four-byte Win32 BOOL; both sides
        /// must use the same width or the argument is misread.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// A raw pointer-sized value; the runtime does not track or free whatever it points to.
        /// </summary>
        new nint GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode([In] nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        new void PushSelfOnly();
        new void PushState(TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// With ref, the caller's four coordinates are passed in and whatever the implementation
        /// writes is copied back, giving the low and high corners of the rectangle.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        new TCoordRectWrapper Get_BoundingRectangle();
        new void InitAfterCreation();
        /// <summary>
        /// The weak reference crosses as a plain pointer, so the marshaller takes no reference
        /// count on it.
        /// </summary>
        new nint GetProperty_PCBDMObjectWeakRef();
        new void SetProperty_PCBDMObjectWeakRef([In] nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ClientMapper GetProperty_PCBDMObject();
        new void RemoveCachedDMPointers();
        new void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SupportsIntf([In] Guid argIID, nint argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);
        new void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRealModelImplementation GetProperty_RealModel();
        void SetProperty_RealModel([In, MarshalAs(UnmanagedType.Interface)] IRealModelImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Embed();
        void SetProperty_Embed([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        T3DModelType GetProperty_ModelType();
        void SetProperty_ModelType([In] T3DModelType argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Model GetProperty_DMModel();
        void SetProperty_DMModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Model argValue);
        TCoordPointWrapper GetProperty_Origin();
        void SetProperty_Origin([In] TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_HasSeenShapeCollection();
        void SetProperty_HasSeenShapeCollection([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetProperty_Rotation();
        void SetProperty_Rotation([In] double argValue);
        TModelSource GetProperty_ModelSource();
        void SetProperty_ModelSource([In] TModelSource argValue);
        /// <summary>
        /// Under COM rules a returned BSTR becomes the caller's to free, and a BSTR passed in stays
        /// owned by the caller.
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
        /// <summary>
        /// A long is always 64 bits here, whatever the process bitness.
        /// </summary>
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
        /// All four values are out parameters: the implementation fills three rotations and an
        /// integer offset, and SetState takes the same four values in the same order.
        /// </summary>
        void GetState(out double argRotX, out double argRotY,out double argRotZ,out int argDz);
        void SetState(double argRotX,double argRotY,double argRotZ,int argDz);
        void Initialise();
        /// <summary>
        /// Exposed to native callers with the default HRESULT signature, so the Guid comes back
        /// through a result parameter and an exception in the implementation reaches the caller as
        /// a failure HRESULT.
        /// </summary>
        Guid ID();
        uint Checksum();
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The stream is passed as a raw pointer; the interface says nothing of its type, so the
        /// implementation decides how to use it.
        /// </summary>
        void WriteToStream([In] nint argStream);
        [return: MarshalAs(UnmanagedType.BStr)]
        string RawModelData_TempFile();
        /// <summary>
        /// The transformation is typed as object but marshalled as an interface, so any COM object
        /// can be passed and checking its real type is left to the implementation.
        /// </summary>
        void AddTo([In, MarshalAs(UnmanagedType.Interface)] IOccWrapper argViewWrapper,[In, MarshalAs(UnmanagedType.Interface)] object argITransformation ,[In, MarshalAs(UnmanagedType.BStr)] string argName);
        void AddToAssembly([In, MarshalAs(UnmanagedType.Interface)] IOccWrapper argViewWrapper,[In] int argssemblyIndex,[In, MarshalAs(UnmanagedType.Interface)] object argITransformation,[In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// Declared as its own member with an extra colour argument, so AddToAssembly keeps its
        /// slot and signature.
        /// </summary>
        void AddToAssembly2([In, MarshalAs(UnmanagedType.Interface)] IOccWrapper argViewWrapper,[In] int argssemblyIndex,[In, MarshalAs(UnmanagedType.Interface)] object argITransformation,[In, MarshalAs(UnmanagedType.BStr)] string argName,[In] uint argColor);
        void ExportToStep([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRawModelData_String();
        void SetRawModelData_String([In, MarshalAs(UnmanagedType.BStr)] string argDataString);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMD5Hash();
        void SetFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// The hash type is free text; nothing in the interface limits which values are accepted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataHash([In, MarshalAs(UnmanagedType.BStr)] string argHashType);
        /// <summary>
        /// The bounding box is returned by value as a struct, not as an interface reference.
        /// </summary>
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
        /// The two overloads get separate slots in declaration order, the TD3DXMatrix form first;
        /// native callers reach them by position, not by name.
        /// </summary>
        void GetTransform_ModelToComponent(out TD3DXMatrix argM);
        void GetTransform_ModelToComponent(out TMatD4 argM);
        /// <summary>
        /// The declared result is IModelImplementation, so reaching IModelGenericImplementation
        /// members on it needs a QueryInterface for that IID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelImplementation ReplicateToGeneric();
        /// <summary>
        /// Both shapes come back as raw pointers with no lifetime managed by the runtime.
        /// </summary>
        nint GetMechanicalShape();
        nint GetMechanicalShapeMesh();
    }

    /// <summary>
    /// A separate IID from IModelImplementation; asking for either Guid reaches a different vtable.
    /// </summary>
    [ComVisible(true)]
    [Guid("8c48c049-9330-5026-b1f1-2fd5e2978859")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelGenericImplementation : IModelImplementation
    {
        /// <summary>
        /// Every member of IModelImplementation is repeated with new in the same order, so this
        /// vtable's leading slots line up with IModelImplementation's and a pointer to this
        /// interface works where the base one is expected.
        /// </summary>
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation GetProperty_LastState();
        new nint GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode([In] nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        new void PushSelfOnly();
        new void PushState(TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// Marked new here, so it hides the IModelImplementation declaration and takes the matching
        /// slot.
        /// </summary>
        new void GetState_BoundingRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        new TCoordRectWrapper Get_BoundingRectangle();
        new void InitAfterCreation();
        new nint GetProperty_PCBDMObjectWeakRef();
        new void SetProperty_PCBDMObjectWeakRef([In] nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_ClientMapper GetProperty_PCBDMObject();
        new void RemoveCachedDMPointers();
        new void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SupportsIntf([In] Guid argIID, nint argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);
        new void DestroyPCBDMObject();
        /// <summary>
        /// From here the members repeat those IModelImplementation added to its base, in the same
        /// order, so the slot positions keep matching.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IRealModelImplementation GetProperty_RealModel();
        new void SetProperty_RealModel([In, MarshalAs(UnmanagedType.Interface)] IRealModelImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Embed();
        new void SetProperty_Embed([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        new T3DModelType GetProperty_ModelType();
        new void SetProperty_ModelType([In] T3DModelType argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_Model GetProperty_DMModel();
        new void SetProperty_DMModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Model argValue);
        new TCoordPointWrapper GetProperty_Origin();
        new void SetProperty_Origin([In] TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_HasSeenShapeCollection();
        new void SetProperty_HasSeenShapeCollection([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        new double GetProperty_Rotation();
        new void SetProperty_Rotation([In] double argValue);
        new TModelSource GetProperty_ModelSource();
        new void SetProperty_ModelSource([In] TModelSource argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_VaultGUID();
        new void SetProperty_VaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_ItemGUID();
        new void SetProperty_ItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_ItemRevisionGUID();
        new void SetProperty_ItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Hash();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Name();
        new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        new long GetProperty_DataSize();
        new uint GetChecksum();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasShapeCollection();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetFileName();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEmpty();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsStale();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ForceCheck_IsStale();
        /// <summary>
        /// Same out semantics as the base declaration: the implementation must assign all four
        /// values.
        /// </summary>
        new void GetState(out double argRotX, out double argRotY,out double argRotZ,out int argDz);
        new void SetState(double argRotX,double argRotY,double argRotZ,int argDz);
        new void Initialise();
        new Guid ID();
        new uint Checksum();
        new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        new void WriteToStream([In] nint argStream);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string RawModelData_TempFile();
        new void AddTo([In, MarshalAs(UnmanagedType.Interface)] IOccWrapper argViewWrapper,[In, MarshalAs(UnmanagedType.Interface)] object argITransformation ,[In, MarshalAs(UnmanagedType.BStr)] string argName);
        new void AddToAssembly([In, MarshalAs(UnmanagedType.Interface)] IOccWrapper argViewWrapper,[In] int argssemblyIndex,[In, MarshalAs(UnmanagedType.Interface)] object argITransformation,[In, MarshalAs(UnmanagedType.BStr)] string argName);
        new void AddToAssembly2([In, MarshalAs(UnmanagedType.Interface)] IOccWrapper argViewWrapper,[In] int argssemblyIndex,[In, MarshalAs(UnmanagedType.Interface)] object argITransformation,[In, MarshalAs(UnmanagedType.BStr)] string argName,[In] uint argColor);
        new void ExportToStep([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetRawModelData_String();
        new void SetRawModelData_String([In, MarshalAs(UnmanagedType.BStr)] string argDataString);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetMD5Hash();
        new void SetFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetDataHash([In, MarshalAs(UnmanagedType.BStr)] string argHashType);
        new TDXBBox GetIdentityBounds();
        new void TransformMesh_ModelToComponent([In, MarshalAs(UnmanagedType.Interface)] object argShapeCollection);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object CopyIdentityMesh_Blocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetIdentityMesh_NonBlocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetIdentityMesh_Blocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object CopyMesh_Blocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object CopyMesh_NonBlocking();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetMesh_NonBlocking();
        /// <summary>
        /// The overload pair keeps the base order so both slots sit where callers of
        /// IModelImplementation expect them.
        /// </summary>
        new void GetTransform_ModelToComponent(out TD3DXMatrix argM);
        new void GetTransform_ModelToComponent(out TMatD4 argM);
        /// <summary>
        /// Still typed as the base interface, matching the slot it repeats.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IModelImplementation ReplicateToGeneric();
        new nint GetMechanicalShape();
        new nint GetMechanicalShapeMesh();
        /// <summary>
        /// The only member new to this interface; placed last so all earlier slots stay identical
        /// to IModelImplementation's, and it can be called only through an
        /// IModelGenericImplementation reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshPartIterator MeshPartIterator();
    }
}
