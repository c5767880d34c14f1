/*
 * Declares a COM interface whose three slots, indices 0 to 2, are held by DoNotUse members with no
 * usable managed signature.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E2F05DEE-CB77-4B64-AB76-78673920C7D5")]
    public interface ISchClipboardRing
    {
        void DoNotUse_AddSchClipboard_0();
        void DoNotUse_GetSchClipboardByHandle_1();
        void DoNotUse_RemoveAndDestroySchClipboard_2();
    }
}
