using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace PCBNotifications
{
    /// <summary>
    /// A notification from the PCB editor about a board (Consts holds the codes).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBNotification : INotification
    {
        int GetCode();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Board GetBoard();
    }
}
