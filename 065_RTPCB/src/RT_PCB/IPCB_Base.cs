using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's base object interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Base
    {
    }
}
