using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// One web-socket connection of the host: started, sent to and closed by the host, its events
    /// reported to the callback manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientWebSocket
    {
        void SetCallBackManager([In, MarshalAs(UnmanagedType.Interface)] IClientWebSocketCallBackManager callBackManager);
        void Start();
        void Close([In] int argCloseCode, [In, MarshalAs(UnmanagedType.BStr)] string argCloseReason);
        void Send([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanReceiveOrSend();
    }
}
