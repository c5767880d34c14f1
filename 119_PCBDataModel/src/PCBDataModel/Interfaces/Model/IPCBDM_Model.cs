/*
 * Defines the COM interface of a placed 3D model, which holds a BSTR name, a model type, an origin
 * point and a rotation angle. It also links to a separate real-model object that is passed as an
 * interface reference rather than a raw pointer, so COM reference counting applies to it.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Model;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F13C44A4-D000-4957-B127-845F9F9787E0")]
public interface IPCBDM_Model : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Name();

	void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	RT_PCB.T3DModelType GetProperty_ModelType();

	void SetProperty_ModelType([In] RT_PCB.T3DModelType argValue);

	RT_PCB.TCoordPoint GetProperty_Origin();

	void SetProperty_Origin([In] RT_PCB.TCoordPoint argValue);

	double GetProperty_Rotation();

	void SetProperty_Rotation([In] double argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCBDM_RealModel GetProperty_RealModel();

	void SetProperty_RealModel([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_RealModel argValue);
}
