using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// The board's wire-bond templates and the wire bonds made from them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board2Ex
    {
        /// <summary>Null when the board holds no wire-bond templates manager.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplatesManager GetWirebondTemplatesManager();

        /// <summary>A new wire bond, made from the template (none: the default one); not yet on the board.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Wirebond CreateWirebond([MarshalAs(UnmanagedType.Interface)] IPCB_WirebondTemplate argTemplate);
    }
}
