/*
 * Gives COM callers a cylinder model's integer height and radius, plus its raw UID pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Model;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D325009D-ADB4-4570-BB7D-4F5968CB779E")]
public interface IPCBDM_ModelCylinder : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	int GetProperty_Height();

	void SetProperty_Height([In] int argValue);

	int GetProperty_Radius();

	void SetProperty_Radius([In] int argValue);
}
