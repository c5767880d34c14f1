using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's converter of a board to an output.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_OutputConverter
    {
    }
}
