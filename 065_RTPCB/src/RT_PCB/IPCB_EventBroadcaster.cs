using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The board's broadcaster of primitive changes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_EventBroadcaster
    {
    }
}
