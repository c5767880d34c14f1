/*
 * Exposes a net through COM with a BSTR name, a one-byte loop-removal flag, and a differential
 * pair. The differential pair is passed as a raw pointer instead of an interface, so the runtime
 * does no reference counting on it.
 */
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Net;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EE3AB712-B26E-477A-8C1F-D707B4DC03B6")]
public interface IPCBDM_Net : GenericObject.IPCBDM_Object
{
	IntPtr UID();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Name();

	void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_LoopRemoval();

	void SetProperty_LoopRemoval([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

	IntPtr GetProperty_DifferentialPair();

	void SetProperty_DifferentialPair([In] IntPtr argValue);
}
