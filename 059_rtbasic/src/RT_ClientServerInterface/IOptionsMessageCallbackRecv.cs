using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Receives the option messages that the options manager sends to the listeners registered for
    /// a channel and message code: the sender, the code and its parameter string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsMessageCallbackRecv
    {
        void Notify(int argSenderId, int argMessageCode, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
