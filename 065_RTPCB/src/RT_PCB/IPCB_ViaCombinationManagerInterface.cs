/*
 * Declares an empty IUnknown-based interface that carries a host reference without any callable
 * methods.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaCombinationManagerInterface
    {
    }
}
