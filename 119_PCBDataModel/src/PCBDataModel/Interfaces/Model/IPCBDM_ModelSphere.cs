/*
 * Gives COM callers a sphere model's integer radius and its raw UID pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Model;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7B807ADE-B905-4905-A518-923153AF841C")]
public interface IPCBDM_ModelSphere : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	int GetProperty_Radius();

	void SetProperty_Radius([In] int argValue);
}
