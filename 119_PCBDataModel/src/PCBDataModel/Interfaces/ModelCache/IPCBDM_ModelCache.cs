/*
 * Declares the COM interface of a model cache that builds, imports, meshes, checks and writes out
 * real models, and creates the placed models that sit on them. Real models arrive from files,
 * uncompressed streams, parameter lists or client data handlers. They are fetched again by ID,
 * checksum, three rotations and a Z offset. Placed models are made from a file, by model type, or
 * as cylinders, spheres or wire bonds with a color. Other methods cover meshing, staleness, broken
 * models, cache folders, directory changes, disk cleanup and shutdown notice.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using PCBDataModel.Interfaces.Model;
using PCBDataModel.Interfaces.SafeStringList;
using RT_ParameterList;

namespace PCBDataModel.Interfaces.ModelCache;

/// <summary>
/// Unlike the other interfaces in this namespace group, this one has no base interface. Its vtable
/// therefore holds IUnknown's three methods followed by these members in declaration order.
/// </summary>
[ComVisible(true)]
[Guid("FBAAF359-851B-437A-AE7F-7D4D156D2522")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBDM_ModelCache
{
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasModelsToMesh();

	void Add_IDsToChecksum([In] Guid argID, uint argCheckSum);

	void Reset_IDsToChecksum();

	void OnDirectoryChange([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_SafeStringList argDirectories);

	void CleanDiskCache(int argStaleThreshold_Days);

	void Notify_Shutdown();

	int MeshID();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel AddRealModelFromFile([In] [MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argWatchDirectory);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel ImportModel([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel, [MarshalAs(UnmanagedType.Interface)] IStream argStream_NotCompressed);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel ImportModel_FromFile([MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel, [In] [MarshalAs(UnmanagedType.BStr)] string argFileName);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsStale([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	[return: MarshalAs(UnmanagedType.I1)]
	bool CheckStale([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel CreateRealModelFromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel FactoryCreateRealModel([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_ClientDataHandler argClientDataHandle);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Model FactoryCreateModelByModelType([In] RT_PCB.T3DModelType argModelType, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_ClientDataHandler argClientDataHandle);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Model CreateModel([In] [MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argWatchDirectory);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Model CreateModelByModelType([In] Guid argID, uint argCheckSum, RT_PCB.T3DModelType argModelType, double argRotX, double argRotY, double argRotZ, int argDz);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Model CreateCylinderModel([In] int argRadius, [In] int argHeight, [In] uint argColor);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Model CreateSphereModel([In] int argRadius, [In] uint argColor);

	/// <summary>
	/// This member must stay in place even though it takes and returns nothing. Removing it would
	/// shift every later method into a different vtable slot and break callers built against the
	/// current layout.
	/// </summary>
	void DoNotUse_CreateExtrudedModel_19();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_Model CreateWireBondingModel([In] int argHeight1, [In] int argHeight2, [In] int argLength, [In] int argDiameter, [In] double arglpha, [In] double argBeta, [In] RT_PCB.TWirebondConnectStyle argStartStyle, [In] RT_PCB.TWirebondConnectStyle argEndStyle, [In] uint argColor);

	void AddCacheFolder([In] [MarshalAs(UnmanagedType.BStr)] string argLocalCacheFolder);

	void AddRealModelToMesh([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	void FillModelMesh([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	void FillModelMesh_FromDiskCache([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsModelBroken([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	void RealModel_WriteToStream([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel, [MarshalAs(UnmanagedType.Interface)] IStream argStream);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel RealModelIdentity([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argRealModel);

	/// <summary>
	/// Takes the same ID, checksum, rotation and Dz values that IPCBDM_RealModel exposes as
	/// properties, so a real model's own properties can be passed straight back in here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel GetRealModel([In] Guid argID, uint argCheckSum, double argRotX, double argRotY, double argRotZ, int argDz);
}
