/*
 * Gives COM callers a generic model's embed flag, marshaled as a one-byte bool, plus its raw UID
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Model;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A2E9C66B-F80C-4FBB-8AC4-3335EFCED07C")]
public interface IPCBDM_ModelGeneric : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Embed();

	void SetProperty_Embed([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
}
