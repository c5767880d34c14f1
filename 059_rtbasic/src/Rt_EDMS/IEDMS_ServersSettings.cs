/*
 * Read-only COM list of the saved server entries, reached by position together with the count or
 * looked up by vault GUID, each yielding an IEDMS_ServerSettings.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The enterprise servers the client has saved settings for.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ServersSettings
    {
        int GetServersCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ServerSettings GetServerByIndex(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_ServerSettings GetServerById([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID);
    }
}
