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
        // What the library migrator (282) asks of the server.
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IEDMS_DictionaryWideString CreateDictionaryWideString();
        /// <summary>Generates item ids by the naming scheme and reserves them in the vault, adding them to argHRIDs.</summary>
        void GenerateAndReserveItemHRIDs([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argNamingScheme, int argCount, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argHRIDs);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentTypeCodeFromContentTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderTypeCodeFromFolderTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argFolderTypeGUID);
        /// <summary>Gives a new revision the first revision id of the revision naming scheme.</summary>
        void SetInitialRevisionId([In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision argItemRevision, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_RevisionNamingScheme argRevisionNamingScheme);
        /// <summary>The destinations documents are published to.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Publishing.IPublishingManager GetPublishingManager();
        /// <summary>The actions on projects kept in version control (adding one, finding a design vault).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDesignData_VcsBasedProjectActions GetVcsBasedProjectActions();
        /// <summary>Uploads files (named by the parameters) as a binary document into a new or given item revision; true when started.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FreeBynaryUpload([In, Out, MarshalAs(UnmanagedType.BStr)] ref string argParameters);
        /// <summary>Creates an item and its first revision in a folder (the parameters name vault, folder and content type).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateNewItemExt([In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IEDMS_Vault argVault, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string argParameters, [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_Item argItem, [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_ItemRevision argItemRevision);
        /// <summary>Deletes the vault's items (GUIDs with their ids), asking first when told to.</summary>
        void DeleteItems([MarshalAs(UnmanagedType.I1)] bool argConfirm, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IWideStrings argItemGUIDs, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IWideStrings argItemHRIDs);
        // The vault explorer's folder menu (321): the folder types a folder of a type may hold, a managed project's permissions form.
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetSubFolderTypesFromFolderType([In, MarshalAs(UnmanagedType.BStr)] string argFolderTypeGUID);
        void ExecuteManagedProjectPermissionForm([In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IEDMS_ManagedProject argProject);
    }
}
