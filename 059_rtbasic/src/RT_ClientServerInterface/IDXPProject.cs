/*
 * Gives COM callers one project's documents, nested projects, named parameters, VCS and vault
 * links, options storage and related objects. Collections follow one pattern, a count method plus
 * an indexed getter, while documents can also be found by path or by document id. The interface is
 * IUnknown-based, so declaration order is the vtable order shared with native implementations, and
 * new members can only be appended at the end.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    // Interface declarations.
    [Guid("0A4E7942-5470-40D2-B007-DBCF7439B6BC")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPProject
    {
        /// <summary>
        /// Pairs with DM_LogicalDocuments: callers read the count, then fetch documents one index
        /// at a time; DM_OwnedProjectCount and DM_GeneratedDocumentCount pair the same way with
        /// their getters.
        /// </summary>
        int DM_LogicalDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_LogicalDocuments(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ProjectFullPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ProjectFileName();
        /// <summary>
        /// Returns the VCS project as an untyped COM interface, so callers must cast or query it to
        /// the interface they expect; DM_SetVCSProject takes the same untyped object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        int DM_OwnedProjectCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_OwnedProjects(int argIndex);
        int DM_GeneratedDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_GeneratedDocuments(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_GetDocumentFromPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        void DM_AddControlPanel([MarshalAs(UnmanagedType.BStr)] string argFileName);
        void DM_AddSourceDocument([MarshalAs(UnmanagedType.BStr)] string argFileName);
        void DM_RemoveSourceDocument([MarshalAs(UnmanagedType.BStr)] string argFileName);
        void DM_RefreshInWorkspaceForm();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IOptionsStorage DM_OptionsStorage();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetOutputPath();
        void DM_AddGeneratedDocument([MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ManagedProjectGUID();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPDocument DM_GetDocumentByDocumentId([In][MarshalAs(UnmanagedType.BStr)] string argDocumentId);
        /// <summary>
        /// Parameters are addressed two ways: by name for adding, setting and existence checks, and
        /// by index for reading names and values and for removal, with DM_GetParameterCount as the
        /// count for the indexed calls.
        /// </summary>
        void DM_AddParameter([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetParameterValue([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetParameterName([In] int argIndex);
        int DM_GetParameterCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetParameterExist([In][MarshalAs(UnmanagedType.BStr)] string argName);
        void DM_SetParameter([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Removes by index, not by name, so a caller holding a name must first find its index
        /// through DM_GetParameterName.
        /// </summary>
        void DM_RemoveParameter([In] int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsLinkedToVault();
        /// <summary>
        /// All three identifiers cross as BSTR strings rather than Guid values, so their text
        /// format is set by the two sides, not by the marshaler.
        /// </summary>
        void DM_LinkToVault([In][MarshalAs(UnmanagedType.BStr)] string argVaultGuid, [In][MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In][MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        void DM_UnlinkFromVault();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultHRID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSharedWithMe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsActive();
        /// <summary>
        /// The enum crosses COM as its underlying integer, so the native side and TWriteAccessState
        /// must agree on each member's value.
        /// </summary>
        TWriteAccessState DM_WriteAccessState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsHidden();
        /// <summary>
        /// Both VCS calls take the repository flag as a one-byte boolean; only this one also takes
        /// the repository GUID and path.
        /// </summary>
        void DM_AddToVCSPreProcess([In][MarshalAs(UnmanagedType.BStr)] string argRepositoryGUID, [In][MarshalAs(UnmanagedType.BStr)] string argRepositoryPath, [MarshalAs(UnmanagedType.I1)] bool argIsInternalRepository);
        void DM_AddToVCSPostProcess([MarshalAs(UnmanagedType.I1)] bool argIsInternalRepository);
        [return: MarshalAs(UnmanagedType.Interface)]
        IExternalFiles DM_ExternalFiles([MarshalAs(UnmanagedType.I1)] bool argSearchInDocuments, [MarshalAs(UnmanagedType.I1)] bool argCheckForExistence);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetIsEnabledOnlineSynchronization([In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argParameterList);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OfflineProjectGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsReuseBlock();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument DM_ServerDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsViewOnly();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_MigrateToConstraintManagerFlow();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSolution();
        /// <summary>The files of the project's backup folder (autosaved copies of its documents).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_LocalHistory.IDocumentBackups DM_DocumentBackups();
    };
}
