/*
 * Declares cache lookups keyed by a vault GUID and, for revisions, also by a revision GUID, all
 * passed in as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ComponentSearch
{
    /// <summary>
    /// The cache of vault components, revisions and their files that the component search keeps.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentSearchCache
    {
        /// <summary>
        /// The found flag crosses as a one-byte boolean, and the vault name comes back through the
        /// out BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVaultInfo([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] out string argVaultName);
        /// <summary>
        /// Every revision lookup takes the vault GUID first and the revision GUID second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IInterfaces GetItemRevisionLinkList([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IULB_ItemRevision GetItemRevision([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionFolderPath([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
    }
}
