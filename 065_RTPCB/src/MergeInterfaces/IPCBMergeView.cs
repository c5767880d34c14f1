/*
 * COM interface for a merge view, bound by slot order, that receives primitive-update and overlay
 * or progress notifications and navigates board differences.
 */
using System.Runtime.InteropServices;

namespace MergeInterfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("1B4A1222-7A31-4A07-B1FD-9FAA643B3770")]
public interface IPCBMergeView
{
	void Notify_BeginUpdatePrimitive();
	void Notify_UpdatePrimitive([In][MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCB_Primitive3 argPrimitive);
	void Notify_EndUpdatePrimitive();
	void Notify_ShowDifferenceOverlayChange();
	void Notify_WorkInProgressChanged();
	/// <summary>
	/// The setter takes a raw native pointer, while GetBoardDifferences returns a marshalled
	/// IDifferences interface, so the two members do not use the same type.
	/// </summary>
	void SetBoardDifferences(nint argBoardDifferences);
	[return: MarshalAs(UnmanagedType.Interface)]
	IDifferences GetBoardDifferences();
	void DifferenceNavigateNext();
	void DifferenceNavigatePrevious();
	/// <summary>
	/// Marshalled as a one-byte boolean rather than the default four-byte Win32 BOOL.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsDifferenceViewActive();
	void ToggleResolvedInHighlightedTiles();
}
