/*
 * Gives COM callers the integer lower and upper Z bounds of an extruded model, plus its raw UID
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Model;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("115C47F0-AA5A-43F0-BF47-045A7F6D987A")]
public interface IPCBDM_ModelExtruded : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	int GetProperty_MinZ();

	void SetProperty_MinZ([In] int argValue);

	int GetProperty_MaxZ();

	void SetProperty_MaxZ([In] int argValue);
}
