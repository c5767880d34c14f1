using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Receives the text messages the server pushes over the server manager's notification channel;
    /// true when the message was handled.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_TextMessageHandler
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleMessage([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
    }
}
