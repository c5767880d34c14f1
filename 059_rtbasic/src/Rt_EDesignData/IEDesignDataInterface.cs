using System;
using System.Runtime.InteropServices;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignDataInterface
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDesignData_ReleaseManager GetState_ReleaseManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDesignData_GUIActions GetGUIActions();
        [return: MarshalAs(UnmanagedType.Interface)]
        VaultExplorer.ReleasedItemForm.Interfaces.IReleasedItemForm GetReleasedItemForm(VaultExplorer.ReleasedItemForm.X2.TReleasedItemFormType argFormType, Rt_EDMS.IEDMS_Vault argVault);
        void DeleteComponents([In, MarshalAs(UnmanagedType.I1)] bool argAskConfirmation, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IWideStrings argItemGUIDs, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IWideStrings argRevisionHRIDs);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get32x32ImagefileNameFromContentTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID);
        /// <summary>Whether an item naming scheme holds an enumerated token (e.g. "CMP-{00000}").</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ValidateNamingScheme([In, MarshalAs(UnmanagedType.BStr)] string argNamingScheme);
        /// <summary>The next free item name of the content type in the folder (by the folder's naming scheme), the given count of names ahead.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCandidateItemName([In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ContentType argContentType, int argCount);
    }
}
