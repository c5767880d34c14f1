/*
 * COM interface for mouse-wheel option data. It reads and writes the configuration, resets it to
 * defaults, enumerates the used actions through a callback and returns the action for a given
 * kind.
 */
using System.Runtime.InteropServices;
using RT_MouseConfigurationOptions;

namespace OptionsDataManager.Interfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("2340D25E-014D-4E73-82C4-803197B24BA9")]
public interface IMouseWheelOptionsFormDataManager
{
	void ReadMouseConfugurationFromServers();
	void WriteMouseConfugurationToServers();
	void Options_SetState_Default();
	/// <summary>
	/// The callback is passed in as a COM interface pointer and is not returned.
	/// </summary>
	void Options_EnumUsedMouseActions([In][MarshalAs(UnmanagedType.Interface)] RT_MouseConfigurationOptions.IEnumMouseActionsProc argEnumMouseActionsProc);
	[return: MarshalAs(UnmanagedType.Interface)]
	IConfigMouseAction Options_Actions(RT_MouseConfigurationOptions.TMouseActionKind argKind);
}
