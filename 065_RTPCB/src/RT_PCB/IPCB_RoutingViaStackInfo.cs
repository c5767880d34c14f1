using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The via stack last chosen for routing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingViaStackInfo
    {
    }
}
