/*
 * Declares a COM interface for a selection filter. It exposes its selection objects through a
 * count and index-based access, and keeps a selectable flag per integer object id, with a call
 * that sets that flag for all objects at once. It also answers whether a given primitive may be
 * selected, holds an enabled flag for the filter as a whole, and returns a three-state settings
 * store.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using RT_ThreeStatesSettingStorage;

namespace PCBInterfaces
{
	[Guid("90813B5A-5A62-4C05-90FC-5284ECC28005")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IPCB_SelectionFilter
	{
		int GetState_SelectionObjectsCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SelectionObject GetState_SelectionObjects(int argIndex);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsSelectable(int argSelectionObjectId);
		void SetIsSelectable(int argSelectionObjectId, [MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetIsSelectableForAll([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSelectionAllowed([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Enabled();
		void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IUserThreeStatesSettingStorage GetState_ThreeStatesSettings();
	}
}
