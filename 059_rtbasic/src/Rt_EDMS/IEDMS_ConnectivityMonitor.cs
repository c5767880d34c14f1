using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Watches the connection to the enterprise server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ConnectivityMonitor
    {
        /// <summary>Whether the server can be reached now.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckConnectivity();

    }
}
