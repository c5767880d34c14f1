using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// The board's wire-bond templates.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board2Ex
    {
        /// <summary>Null when the board holds no wire-bond templates manager.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplatesManager GetWirebondTemplatesManager();
    }
}
