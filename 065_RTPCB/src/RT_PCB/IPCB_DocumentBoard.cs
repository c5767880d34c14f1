using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Host interface IPCB_DocumentBoard: the board document a view port shows.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DocumentBoard : IPCB_Board
    {
    }
}
