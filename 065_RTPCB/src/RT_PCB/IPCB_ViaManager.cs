/*
 * Asks the host which TViaType a given via is, passing the via as an interface pointer.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaManager
    {
        RT_PCB.TViaType GetViaType([MarshalAs(UnmanagedType.Interface)] IPCB_Via argVia);
    }
}
