/*
 * Declares a single-call COM interface: native code asks IsCancelled and gets back a one-byte
 * bool.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [Guid("8E173C8B-1D6F-4661-8694-9069B442E399")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Canceler
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCancelled();
    }
}
