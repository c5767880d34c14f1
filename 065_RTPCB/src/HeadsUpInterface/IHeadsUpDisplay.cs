/*
 * Declares a COM interface with a fixed GUID that native callers bind by vtable position after the
 * three IUnknown slots, so the order of these members is part of its contract.
 */
namespace HeadsUpInterface;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("363AD1CA-A347-437D-A6A6-0CCED6602658")]
public interface IHeadsUpDisplay : IHeadsUpContentHandler
{
	void DoNotUse_ClearContentHandlers_0();
	void DoNotUse_AddContentHandler_1();
	void DoNotUse_AddContentHandler_2();
	void DoNotUse_RemoveContentHandler_3();
	void DoNotUse_RemoveContentHandler_4();
	void DoNotUse_AddGroup_5();
	void DoNotUse_ClearContent_6();
	/// <summary>
	/// Suffixes restart at 0 here, so a suffix is not the slot number; each member's position in
	/// the list sets its slot.
	/// </summary>
	void DoNotUse_GetInHoverMode_0();
	void DoNotUse_SetInHoverMode_1();
	void DoNotUse_GetOptions_2();
	void DoNotUse_SetOptions_3();
	void DoNotUse_GetVisible_4();
	void DoNotUse_SetVisible_5();
	void DoNotUse_ToggleTracking_6();
	void DoNotUse_Update_7();
	void DoNotUse_PaintTo_8();
}
