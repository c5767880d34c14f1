using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's side of a web-socket connection: told when it opens, closes, reads a message or
    /// times out while connecting.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientWebSocketCallBackManager
    {
        void HandleOnOpen();
        void HandleOnClose([In] ushort argCode, [In, MarshalAs(UnmanagedType.BStr)] string argReason, [In, MarshalAs(UnmanagedType.I1)] bool argWasClean);
        void HandleOnRead([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void HandleOnTimeout();
    }
}
