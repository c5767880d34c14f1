/*
 * Declares the COM contract, laid out as an IUnknown vtable, through which managed code reaches
 * the cloud file service's workspace manager. Through it a caller checks whether a vault is a
 * workspace, lists workspaces and on-premises servers, and starts logins by GUID. Each member's
 * slot follows its position, so members must keep their order.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The workspaces of the cloud file service (EDMSInterface.dll export API_GetEDMS_AFSManager).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_AFSManager
    {
        /// <summary>
        /// The I1 return marks a one-byte bool, not a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsWorkspace([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault);
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetWorkspaces();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetOnPremServers();
        void AddNewWorkspace();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsWorkspaceAccountLicenseAvailable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWorkspacesLoaded();
        /// <summary>
        /// Only the GUID goes in, and the call returns nothing, so it reports no login outcome to
        /// its caller.
        /// </summary>
        void LoginWorkspace_Async([In, MarshalAs(UnmanagedType.BStr)] string argWorkspaceGUID);
        void LoginOnPremServer_Async([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argVaultHRID);
    }
}
