using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The board's notification of primitive changes as they happen.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LivePrimitiveChanges
    {
    }
}
