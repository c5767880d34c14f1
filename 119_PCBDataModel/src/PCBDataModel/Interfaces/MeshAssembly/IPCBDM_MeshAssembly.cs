/*
 * Describes a named, COM-visible 3D shape collection. It can be transformed by a matrix passed as
 * a raw pointer, written to and read back from a COM IStream, and replicated into a new assembly
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace PCBDataModel.Interfaces.MeshAssembly;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("41F62055-D516-4095-9312-7ED5C25258DC")]
public interface IPCBDM_MeshAssembly : RT_PCB3DInterface.IPCB_3DShapeCollection
{
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Name();

	void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	void Transform([In] IntPtr argMatrix);

	void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] IStream argStream);

	void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] IStream argStream);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_MeshAssembly Replicate();
}
