using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Makes the web-socket connections the host asks for: one per address, session and client, its
    /// events going to the host's callback manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientWebSocketFactory
    {
        IClientWebSocket GetNewClientWebSocketProvider([In, MarshalAs(UnmanagedType.Interface)] IClient argClient, [In, MarshalAs(UnmanagedType.BStr)] string arguri, [In, MarshalAs(UnmanagedType.BStr)] string argSessionID, [In, MarshalAs(UnmanagedType.BStr)] string argclientId, [In, MarshalAs(UnmanagedType.Interface)] IClientWebSocketCallBackManager argcallBackManager);
    }
}
