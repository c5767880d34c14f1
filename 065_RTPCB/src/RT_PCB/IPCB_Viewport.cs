using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A viewport of the board.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Viewport
    {
    }
}
