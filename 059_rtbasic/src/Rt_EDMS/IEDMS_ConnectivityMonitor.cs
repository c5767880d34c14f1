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

    }
}
