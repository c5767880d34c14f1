using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The client's connection to the enterprise server: its vault, connectivity and comments service (EDMSInterface.dll export API_GetEDMS_DXPServerManager).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_DXPServerManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConnected();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_Vault GetEnterpriseVault();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ConnectivityMonitor GetConnectivityMonitor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_CommentsService GetCommentsService();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_CommentsService GetOrCreateCustomCommentsService([In, MarshalAs(UnmanagedType.BStr)] string argServiceUrl, [In, MarshalAs(UnmanagedType.BStr)] string argServiceName);
    }
}
