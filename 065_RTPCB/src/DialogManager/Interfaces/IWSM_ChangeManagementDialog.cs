/*
 * Declares a COM contract for a dialog with methods to set control state, refresh the grid and
 * reset controls, run it with Execute and report HasModifications. Both bool results are one-byte
 * values.
 */
using System;
using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
  [Guid("9F18F196-3379-47E6-89EC-7E75CC34584A"), ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWSM_ChangeManagementDialog
	{
		void SetState_AllControls();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasModifications();
		[return: MarshalAs(UnmanagedType.I1)]
		bool Execute();
		void RefreshGrid();
		void ResetControls();
	}
}
