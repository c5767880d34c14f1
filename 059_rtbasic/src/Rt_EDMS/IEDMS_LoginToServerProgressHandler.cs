using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Told the steps of an asynchronous login to the enterprise server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_LoginToServerProgressHandler
    {
        void HandleProgress(TDXPServerLoginEventType argEventType, [In, MarshalAs(UnmanagedType.BStr)] string argMessage);
    }
}
