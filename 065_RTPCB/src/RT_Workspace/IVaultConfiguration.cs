using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IVaultConfiguration: a project's release configuration in the vault (its
    /// name, the item its releases are revisions of, and the revision being released).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultConfiguration : IBaseConfiguration
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IULB_Item DM_ReleaseItem();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IULB_ItemRevision DM_CurrentRevision();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetReleaseItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetCurrentRevisionGUID();
        void DM_SetReleaseItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetCurrentRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
