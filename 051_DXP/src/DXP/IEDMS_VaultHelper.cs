/*
 * Wraps vault calls as static methods that take the vault first. Most forward every argument
 * unchanged, so flags, callback and context keep whatever meaning the vault gives them. A few fix
 * some arguments instead, filling in blanks, default options or the edmsWait flag, and give
 * callers no way to change those. GUID lists go as one string each, and a null vault throws on the
 * call.
 */
using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a vault given as an argument.
    /// </summary>
    public static class IEDMS_VaultHelper
    {
        public static IEDMS_UserDetails GetUserDetails(IEDMS_Vault vault) => vault.GetUserDetails();

        /// <summary>
        /// CreateItem, CreateFolder and CreateItemRevision take no arguments and return new objects
        /// from the vault; what those objects hold is up to the vault.
        /// </summary>
        public static IULB_Item CreateItem(IEDMS_Vault vault) => vault.CreateItem();

        public static IULB_Folder CreateFolder(IEDMS_Vault vault) => vault.CreateFolder();

        /// <summary>
        /// The context created here is the type the asynchronous calls below accept as their
        /// context argument.
        /// </summary>
        public static IEDM_AsyncContext CreateAsyncContext(IEDMS_Vault vault) => vault.CreateAsyncContext();

        /// <summary>
        /// Takes one GUID string and returns one revision.
        /// </summary>
        public static IULB_ItemRevision ItemRevisionByGUID(IEDMS_Vault vault, string guid) => vault.ItemRevisionByGUID(guid);

        public static IULB_ItemRevision CreateItemRevision(IEDMS_Vault vault) => vault.CreateItemRevision();

        /// <summary>
        /// Looks up one life cycle state by a GUID string.
        /// </summary>
        public static IULB_LifeCycleState LifeCycleStateByGUID(IEDMS_Vault vault, string guid) => vault.LifeCycleStateByGUID(guid);

        /// <summary>
        /// The GUIDs go as one string; callback and context are forwarded as given and have no
        /// defaults here.
        /// </summary>
        public static IULB_ContentTypesResult GetContentTypesByGUID(IEDMS_Vault vault, string guids, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context)
            => vault.GetContentTypesByGUID(guids, flags, callback, context);

        /// <summary>
        /// Returns all life cycle definitions; no GUID filter is taken.
        /// </summary>
        public static IULB_LifeCycleDefinitionsResult GetAllLifeCycleDefinitions(IEDMS_Vault vault, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context) =>
            vault.GetAllLifeCycleDefinitions(flags, callback, context);

        /// <summary>
        /// Same shape as the life cycle call, for revision naming schemes.
        /// </summary>
        public static IULB_RevisionNamingSchemesResult GetAllRevisionNamingSchemes(IEDMS_Vault vault, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context) =>
            vault.GetAllRevisionNamingSchemes(flags, callback, context);

        /// <summary>
        /// Parent and child item GUIDs come after callback and context, in the same order as in the
        /// vault call.
        /// </summary>
        public static IULB_ItemLinksResult GetItemLinksByType(IEDMS_Vault vault, string linkTypeGuid, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context, string parentItemGuid, string childItemGuid) =>
            vault.GetItemLinksByType(linkTypeGuid, flags, callback, context, parentItemGuid, childItemGuid);

        /// <summary>
        /// Takes only GUIDs and flags; no callback or context is passed.
        /// </summary>
        public static IEDM_AsyncBasicResult DeleteItemLinks(IEDMS_Vault vault, string itemLinkGuids, TEDMS_VaultFlags flags) => vault.DeleteItemLinks(itemLinkGuids, flags);

        /// <summary>The item revisions of the GUIDs ('|' between them).</summary>
        public static IULB_ItemRevisionsResult GetItemRevisionsByGUID(IEDMS_Vault vault, string guids, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context) =>
            vault.GetItemRevisionsByGUID(guids, flags, callback, context);

        /// <summary>The items of the GUIDs with what the options ask besides (their revisions, state changes ...).</summary>
        public static IULB_ItemsResult GetItemsByGUID(IEDMS_Vault vault, string guids, TEDMS_GetOptions options, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context) =>
            vault.GetItemsByGUIDEx(guids, options, flags, callback, context);

        /// <summary>
        /// Same pattern as GetContentTypesByGUID: a GUID string, flags, callback and context, all
        /// forwarded as given.
        /// </summary>
        public static IULB_LifeCycleDefinitionsResult GetLifeCycleDefinitionsByGUID(IEDMS_Vault vault, string guids, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context) =>
            vault.GetLifeCycleDefinitionsByGUID(guids, flags, callback, context);

        /// <summary>
        /// Counterpart of GetAllRevisionNamingSchemes, restricted to the GUIDs given.
        /// </summary>
        public static IULB_RevisionNamingSchemesResult GetRevisionNamingSchemesByGUID(IEDMS_Vault vault, string guids, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context) =>
            vault.GetRevisionNamingSchemesByGUID(guids, flags, callback, context);

        /// <summary>
        /// Deletes the items for the GUID string and returns the vault's basic result; only flags
        /// are passed besides.
        /// </summary>
        public static IEDM_AsyncBasicResult DeleteItems(IEDMS_Vault vault, string itemGuids, TEDMS_VaultFlags flags) => vault.DeleteItems(itemGuids, flags);

        /// <summary>The revision's data folders (one a released file type asked for) with their files.</summary>
        public static IULB_DataFoldersResult GetDataFilesForItemRevision(IEDMS_Vault vault, string revisionGuid, TULB_ReleasedFileTypeSet fileTypes, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context = null) =>
            vault.GetDataFilesForItemRevision(revisionGuid, fileTypes, flags, callback, context);

        /// <summary>The links of the revision to its child revisions.</summary>
        public static IULB_ItemRevisionLinksResult GetItemRevisionLinks(IEDMS_Vault vault, string parentRevisionGuid, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context = null) =>
            vault.GetItemRevisionLinks(parentRevisionGuid, flags, callback, context);

        /// <summary>Downloads the revision's files of the types into the folder (a subfolder a type), waiting for the result.</summary>
        public static IEDM_AsyncFileResult DownloadDataFilesForItemRevision(IEDMS_Vault vault, string revisionGuid, TULB_ReleasedFileTypeSet fileTypes, string targetPath, TEDMS_VaultFlags flags) =>
            vault.DownloadDataFilesForItemRevision(revisionGuid, fileTypes, targetPath, flags, null, null);

        // The vault explorer's (321) calls.
        public static IEDM_AsyncRecordResultList DeleteFolders(IEDMS_Vault vault, string folderGuids, TEDMS_VaultFlags flags) => vault.DeleteFolders(folderGuids, flags);

        /// <summary>
        /// Fixed arguments: four empty strings, a default-constructed options value and the
        /// edmsWait flag; only the folder GUIDs come from the caller.
        /// </summary>
        public static IULB_FolderItemsCountResult GetFolderItemsCount(IEDMS_Vault vault, string folderGuids) =>
            vault.GetFolderItemsCount(folderGuids, string.Empty, string.Empty, string.Empty, string.Empty, new TEDMS_GetOptions(), new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait));

        /// <summary>The folders under the folders (GUIDs separated by '|').</summary>
        public static IULB_FolderListResult GetFolders(IEDMS_Vault vault, string parentFolderGuids) =>
            vault.GetFolders(parentFolderGuids, string.Empty, false, new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait), null, null);

        /// <summary>
        /// Returns every folder type; only flags are passed.
        /// </summary>
        public static IULB_FolderTypesResult GetAllFolderTypes(IEDMS_Vault vault, TEDMS_VaultFlags flags) => vault.GetAllFolderTypes(flags);

        /// <summary>
        /// The second boolean the vault call takes is always false here, and callback and context
        /// default to null.
        /// </summary>
        public static IULB_FoldersResult GetFoldersByGUID(IEDMS_Vault vault, string folderGuids, bool includeAll, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback = null, IEDM_AsyncContext context = null) =>
            vault.GetFoldersByGUID(folderGuids, includeAll, false, flags, callback, context);

        /// <summary>
        /// Every argument, including page and page size, is forwarded unchanged, so paging rules
        /// are those of the vault call.
        /// </summary>
        public static IULB_ItemsResult GetItemsPerPageForFolder(IEDMS_Vault vault, string folderGuid, string relationTypeGuid, string filter, string sortField, string sortOrder,
            TEDMS_GetOptions options, TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context, int page, int pageSize) =>
            vault.GetItemsPerPageForFolder(folderGuid, relationTypeGuid, filter, sortField, sortOrder, options, flags, callback, context, page, pageSize);
    }
}
