/*
 * Describes a real 3D model over COM. It covers file name, ID, checksums with and without header,
 * three rotations, a Z offset, data size and hashes, raw data and shape collection access, bounds,
 * meshing from an identity model, and a reference count that callers manage by hand.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Model;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("520F1A12-0EF5-4248-9B89-5CAA87CE2595")]
public interface IPCBDM_RealModel : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	uint GetProperty_CheckSum();

	void SetProperty_CheckSum([In] uint argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Filename();

	void SetProperty_Filename([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// The ID and checksum are the same pair that the model cache's GetRealModel and
	/// CreateModelByModelType take as their first two arguments.
	/// </summary>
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

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_HasModelData();

	uint GetProperty_CheckSumWithoutHeader();

	void SetProperty_CheckSumWithoutHeader([In] uint argValue);

	long GetProperty_DataSize();

	void SetProperty_DataSize([In] long argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	object GetProperty_ShapeCollection();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Hash();

	IntPtr GetBounds();

	[return: MarshalAs(UnmanagedType.BStr)]
	string RawModelData_TempFile();

	void DoSetMesh_FromIdentityMesh([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argIdentity);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetRawModelData_String();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_MD5Hash();

	/// <summary>
	/// IncRefCount, DecRefCount and RefCount are ordinary interface methods, not the IUnknown
	/// AddRef and Release that the runtime calls itself, so COM's own reference handling never goes
	/// through them.
	/// </summary>
	void IncRefCount();

	void DecRefCount();

	int RefCount();
}
