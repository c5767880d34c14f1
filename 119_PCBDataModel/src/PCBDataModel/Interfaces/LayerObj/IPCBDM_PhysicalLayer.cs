/*
 * Declares an IUnknown-based COM interface for a physical layer, identified by a fixed IID. It
 * reads and writes the layer's electrical resistivity and additive-layer flag, and compares the
 * layer with a layer object.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[Guid("1A6803CE-F856-4659-ADD6-46EA5958836A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBDM_PhysicalLayer : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	double GetElectricalResistivity();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsAdditiveLayer();

	void SetElectricalResistivity([In] double argValue);

	void SetIsAdditiveLayer([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SameAs([MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
}
