/*
 * Declares a COM interface holding an unsigned 32-bit value that can be read and set, and a
 * boolean lookup that takes a setting name string.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
	[Guid("3D252054-F84B-4CDB-A559-07DE96EF8A5E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IPCB_ServerModule_SaveLoadParameters
	{
		uint GetState_LastLocalUniqueID();
		void SetState_LastLocalUniqueID(uint argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_ProductFeature([In] string argSettingName);
	}
}
