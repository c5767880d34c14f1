/*
 * An IUnknown COM interface with no members of its own, a typed handle only.
 */
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ZAxisCacheEnumerator
    {
    }
}
