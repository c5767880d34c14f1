using System;
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The release manager of the design data server: shows released items in the vault explorer
    /// and lets the user browse for one.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_ReleaseManager
    {
        void ShowInVaultExplorer([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseReleasedItems([MarshalAs(UnmanagedType.BStr)] ref string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] ref string argItemGUID, [MarshalAs(UnmanagedType.BStr)] ref string argRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argCaption, TBrowseItemsOptionSet argOptions, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argFolderTypeGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argInitialFolderGUID);
        /// <summary>
        /// Releases a library file to the vault with the release's parameters (read and written back).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReleaseLibraryExt([In, MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.BStr)] ref string argParameters);
        /// <summary>The data of one entity (a component, model or template) a batch release takes.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IEDM_ReleaseEntityData CreateReleaseEntityData();
        /// <summary>Releases the entities of a kind ("CMPT", "SCHLIB", ...) in one batch; the results are the batch's command results.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReleaseEntityListExt([In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argEntityDataList, [In, MarshalAs(UnmanagedType.BStr)] string argEntityKind, [In, MarshalAs(UnmanagedType.BStr)] string argLifeCycleDefinitionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionNamingSchemeGUID, [MarshalAs(UnmanagedType.Interface)] out rt_basic.IInterfaceList argResultList, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
        /// <summary>Lets the user pick several released items (their GUIDs in argOutSelectedItemGUIDs), starting in a folder.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseMultipleReleasedItems([MarshalAs(UnmanagedType.BStr)] ref string argVaultGUID, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argInitialSelectedItemGUIDs, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argOutSelectedItemGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argCaption, TBrowseItemsOptionSet argOptions, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argDisplayedVersionFilter, [In, MarshalAs(UnmanagedType.BStr)] string argInitialFolderGUID);
    }
}
