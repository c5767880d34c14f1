/*
 * COM interface with no Guid attribute, so its IID is the one the runtime generates; it adds two
 * slots after IUnknown.
 */
namespace HeadsUpInterface;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IProcessStatusNotification
{
	void DoNotUse_AddListener_0();
	void DoNotUse_RemoveListener_1();
}
