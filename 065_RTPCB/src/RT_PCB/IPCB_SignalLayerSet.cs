using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's set of signal layers of a board: an iterator over the nets on them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SignalLayerSet
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_NetIterator NetIterator();
    }
}
