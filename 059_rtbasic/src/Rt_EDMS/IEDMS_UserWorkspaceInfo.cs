using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A cloud workspace the signed-in user may open, as the cloud file service lists it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_UserWorkspaceInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSpaceSubscriptionGuid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHostingUrl();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
    }
}
