/*
 * Declares a COM interface with one query that returns component action mode as a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("29DDAA15-4BA2-42EC-BF35-7FC1B028D562")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GridManagerEx
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ComponentActionMode();
    }
}
