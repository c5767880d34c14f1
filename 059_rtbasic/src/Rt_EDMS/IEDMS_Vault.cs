/*
 * Declares the COM contract for one connected vault. It exposes identity and session values,
 * direct lookups by GUID or HRID, and factories for new objects, plus requests that read, add,
 * change, release, move and delete items, revisions, links, folders, tags, life cycles and access
 * entries. A write builds objects with Create methods, gathers them in a list from
 * CreateInterfaceList, and passes the list to an Add or Update call. Most requests take vault
 * flags plus a callback and context and return a typed result object. Members bind by vtable slot
 * in declaration order, so none may be moved, removed or inserted.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault the client is connected to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_Vault
    {
        /// <summary>
        /// Each identity and session getter returns one BSTR, which the marshaler copies into a
        /// managed string and then frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHostName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSessionHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserGUID();
        /// <summary>
        /// This overload and the next, which takes a service name, hold two consecutive vtable
        /// slots in this order. COM has no overloading, so swapping them would call the wrong
        /// native method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServiceURL();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServiceURL([In, MarshalAs(UnmanagedType.BStr)] string argServiceName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchServiceUrl();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartCatalogServiceURL();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCatalogURL();
        /// <summary>
        /// These flags return I1, a single byte. Declared as plain bool they would be marshaled as
        /// a four-byte BOOL and read bytes the native side never set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsAdminUser();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsGlobal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFeatureSupported([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName);
        /// <summary>
        /// Lookups like this take one key and return the object directly as an interface pointer.
        /// They take no flags, callback or context, unlike the request methods further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision ItemRevisionByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        /// <summary>
        /// Takes the item's GUID, not a revision's, and returns a revision of that item.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetLastItemRevision([In, MarshalAs(UnmanagedType.BStr)] string argItemGUID);
        /// <summary>
        /// AddItems takes the revision made here and the item from CreateItem through two lists
        /// from CreateInterfaceList, and ReleaseItemRevision takes such a revision as its first
        /// argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision CreateItemRevision();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Item CreateItem();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_RevisionNamingScheme RevisionNamingSchemeByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder FolderByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        /// <summary>
        /// The HRID is matched together with the parent folder's GUID. FolderByHRIDExt takes the
        /// same two values plus a one-byte refresh flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder FolderByHRID([In, MarshalAs(UnmanagedType.BStr)] string argHRID, [In, MarshalAs(UnmanagedType.BStr)] string argParentFolderGUID);
        /// <summary>
        /// A new folder object, which AddFolders and UpdateFolders accept inside an IInterfaceList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder CreateFolder();
        /// <summary>
        /// This list type is what every batch write here takes: AddFolders, both lists of AddItems,
        /// AddItemLinks, AddTags, UpdateFolders, SetACLEntries and ReleaseItemRevision's models.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList CreateInterfaceList();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleState LifeCycleStateByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Tag TagByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        /// <summary>
        /// A new tag, to be sent in a list to AddTags, whose result returns tags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Tag CreateTag();
        /// <summary>
        /// Returns its result object at once with no flags, callback or context, whereas
        /// GetAllLifeCycleDefinitions takes all three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleDefinitionsResult GetLifeCycleDefinitionsForUser();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_RevisionNamingSchemesResult GetRevisionNamingSchemesForUser();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleDefinition LifeCycleDefinitionByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_UserDetails GetUserDetails();
        /// <summary>The revision's bill of materials (its links, to the depth asked for) as nodes.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionNodesResult GetBOMHierarchy([In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, int argDepth, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// argGUIDs is an object marshaled as a VARIANT (UnmanagedType.Struct), so whatever the
        /// caller puts in it is converted to the matching VARIANT type. GetItemRevisionDownloadURLs
        /// and GetItemsByGUIDEx pass their GUIDs the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionsResult GetItemRevisionsByGUID([In, MarshalAs(UnmanagedType.Struct)] object argGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionDownloadURLsResult GetItemRevisionDownloadURLs([In, MarshalAs(UnmanagedType.Struct)] object argGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Unlike GetItemsByGUIDEx, takes a single GUID as a plain BSTR and no get options.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemsResult GetItemsByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// TEDMS_GetOptions sits between the GUIDs and the flags, so positional callers must keep
        /// that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemsResult GetItemsByGUIDEx([In, MarshalAs(UnmanagedType.Struct)] object argGUIDs, TEDMS_GetOptions argOptions, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Follows the usual request layout: key arguments, then flags, then the callback and
        /// context pointers last. The result object comes back from the call itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionLinksResult GetItemRevisionLinks([In, MarshalAs(UnmanagedType.BStr)] string argParentItemRevisionGUID, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ComponentsResult GetComponentsByRevision([In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// argShowExtendedNode crosses as one byte, and the filter is a BSTR passed on as given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderListResult GetFolders([In, MarshalAs(UnmanagedType.BStr)] string argParentFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [MarshalAs(UnmanagedType.I1)] bool argShowExtendedNode, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Folders from CreateFolder travel in one IInterfaceList, and the reply is the same
        /// folders result type that UpdateFolders returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult AddFolders([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argFolders, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Takes only the flags, callback and context and returns a simple async result, so it
        /// needs no vault object other than this one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncSimpleResult CheckConnection(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncResultList CreateAsyncResultList();
        /// <summary>
        /// Same lookup as FolderByHRID plus argForceRefresh, a one-byte bool placed after the two
        /// strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Folder FolderByHRIDExt([In, MarshalAs(UnmanagedType.BStr)] string argHRID, [In, MarshalAs(UnmanagedType.BStr)] string argParentFolderGUID, [MarshalAs(UnmanagedType.I1)] bool argForceRefresh);
        /// <summary>
        /// A direct lookup like ItemRevisionByGUID: the item comes back at once with no flags or
        /// callback.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Item ItemByHRID([In, MarshalAs(UnmanagedType.BStr)] string argHRID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Item ItemByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        // Batch requests: each takes its GUIDs joined by '|'.
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemsResult GetItemsWithLatestRevisionByItemGUIDs([In, MarshalAs(UnmanagedType.BStr)] string argItemGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// With three items the GUIDs go as "g1|g2|g3" in one BSTR. argIncludeAll, a one-byte bool,
        /// comes before the flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionsResult GetLatestRevisionsByItemGUIDs([In, MarshalAs(UnmanagedType.BStr)] string argItemGUIDs, [MarshalAs(UnmanagedType.I1)] bool argIncludeAll, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Takes revision GUIDs, not item GUIDs, in the same joined form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStateChangesResult GetRevisionStateChangesByGUID([In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Two one-byte bools sit side by side before the flags. Swapping them at a call site still
        /// compiles and sends each value to the other parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult GetFoldersByGUID([In, MarshalAs(UnmanagedType.BStr)] string argFolderGUIDs, [MarshalAs(UnmanagedType.I1)] bool argIncludeAll, [MarshalAs(UnmanagedType.I1)] bool argErrorIfNoneFound, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_TagsResult GetTagsForTagFamily([In, MarshalAs(UnmanagedType.BStr)] string argTagFamilyGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemTagsResult GetItemTags([In, MarshalAs(UnmanagedType.BStr)] string argItemGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStatesResult GetLifeCycleStatesByGUID([In, MarshalAs(UnmanagedType.BStr)] string argLifeCycleStateGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Matches by HRID rather than GUID and takes get options in the same position as
        /// GetItemsByGUIDEx.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemsResult GetItemsByHRID([In, MarshalAs(UnmanagedType.BStr)] string argHRID, TEDMS_GetOptions argOptions, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Returns only a GUIDs result for the revisions whose named parameter has the given value.
        /// The revisions themselves come from a request such as GetItemRevisionsByGUID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_GUIDsResult GetItemRevisionGUIDsByParameter([In, MarshalAs(UnmanagedType.BStr)] string argParameterName, [In, MarshalAs(UnmanagedType.BStr)] string argParameterValue, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Eight BSTR filters are passed by position, then argMaxCount. They all share one type, so
        /// two swapped arguments compile and search the wrong field.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionsResult SearchItemRevisions([In, MarshalAs(UnmanagedType.BStr)] string argHRID, [In, MarshalAs(UnmanagedType.BStr)] string argItemHRID, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argLifeCycleState, int argMaxCount, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// argFileTypes selects released file types as a TULB_ReleasedFileTypeSet.
        /// DownloadDataFilesForItemRevision takes the same set plus a target path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_DataFoldersResult GetDataFilesForItemRevision([In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, TULB_ReleasedFileTypeSet argFileTypes, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>The items of the content types (GUIDs separated by '|'), each with its revisions.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemsResult GetItemsByContentTypes([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>A new, empty context for a request (parameters the callback reads back).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncContext CreateAsyncContext();
        /// <summary>The links from the item to its child items.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemLinksResult GetItemLinks([In, MarshalAs(UnmanagedType.BStr)] string argParentItemGUID, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>Whether the vault runs on this machine or on a server.</summary>
        TEDMS_VaultMode GetMode();
        /// <summary>The items that use the item (where-used), a page of them from the start index.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_WhereUsedResult GetWhereUsed([In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, int argStartIndex, int argLimit, TEDMS_GetOptions argOptions, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>The items that use the item revision (where-used), a page of them from the start index.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_WhereUsedResult GetWhereUsedByRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, int argStartIndex, int argLimit, TEDMS_GetOptions argOptions, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>A raw search of the vault's index with the given options; the context comes back with the result.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncRawSearchResult RawSearchVault([In, MarshalAs(UnmanagedType.Interface)] IEDM_RawSearchOptions argOptions, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Takes no GUIDs and returns every state, while GetLifeCycleStatesByGUID returns only the
        /// states named.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStatesResult GetAllLifeCycleStates(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// The batch request. ContentTypeByGUID below returns a single content type directly, with
        /// no callback.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ContentTypesResult GetContentTypesByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ContentType ContentTypeByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        /// <summary>All life cycle definitions and revision naming schemes of the vault.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleDefinitionsResult GetAllLifeCycleDefinitions(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Takes flags, callback and context, whereas GetRevisionNamingSchemesForUser takes none of
        /// them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_RevisionNamingSchemesResult GetAllRevisionNamingSchemes(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>The links of one type whose parent item, or child item, is the one given (an empty GUID matches any).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemLinksResult GetItemLinksByType([In, MarshalAs(UnmanagedType.BStr)] string argLinkTypeGUID, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext, [In, MarshalAs(UnmanagedType.BStr)] string argParentItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argChildItemGUID);
        /// <summary>A new item link, not yet in the vault.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemLink CreateItemLink();
        /// <summary>
        /// Links from CreateItemLink travel in one list. Like DeleteItemLinks, this takes no
        /// callback or context, and the caller only gets the returned basic result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult AddItemLinks([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argItemLinks, TEDMS_VaultFlags argFlags);
        /// <summary>
        /// All link GUIDs go in one BSTR, and the call returns a basic result without a callback.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult DeleteItemLinks([In, MarshalAs(UnmanagedType.BStr)] string argItemLinkGUIDs, TEDMS_VaultFlags argFlags);
        /// <summary>New items added with their first revisions.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult AddItems([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argItems, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argItemRevisions, TEDMS_VaultFlags argFlags);
        /// <summary>
        /// Item GUIDs go in one BSTR. Like AddItems, it takes no callback or context.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult DeleteItems([In, MarshalAs(UnmanagedType.BStr)] string argItemGUIDs, TEDMS_VaultFlags argFlags);
        /// <summary>An empty list of the local folders whose files a release sends, by released file type.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_DataFoldersList CreateDataFoldersList();
        /// <summary>Releases the revision with its linked models and the files of the data folders.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult ReleaseItemRevision([In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argItemRevision, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argModels, [In, MarshalAs(UnmanagedType.Interface)] IULB_DataFoldersList argDataFolders, TEDMS_VaultFlags argFlags);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleDefinitionsResult GetLifeCycleDefinitionsByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_RevisionNamingSchemesResult GetRevisionNamingSchemesByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUIDs, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>Whether the server's task (workflow) service is available.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TaskServiceIsAvailable();
        /// <summary>The server's task service (null when it has none).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDMS_TaskService GetTaskService();
        // What the library migrator (282) releases with: links and tags of new items, folder
        // parameters, the release's data folders, tags, the user's operations and folder creation.
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevisionLink CreateItemRevisionLink();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemTag CreateItemTag();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderParameter CreateFolderParameter();
        /// <summary>
        /// Unlike AddItemLinks, takes a callback and context and returns a tags result rather than
        /// a basic one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_TagsResult AddTags([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argTags, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>The operations the user may run on the folders (filtered by folder and operation; all when empty).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_OperationsResult GetOperations([In, MarshalAs(UnmanagedType.BStr)] string argFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argOperationGUID, [MarshalAs(UnmanagedType.I1)] bool argIncludeInherited, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>The access entries of the vault's folder hierarchy (new top level folders are created under them).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ACLEntriesResult GetHierarchysACLEntries(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>How far ahead the vault reserves restricted item ids.</summary>
        int GetRestrictedHRIDLookaheadMode();
        /// <summary>Writes the folders' changes (their parameters) to the vault.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult UpdateFolders([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argFolders, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Builds a script for ExecuteScript, the only member here that takes one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Script CreateScript();
        /// <summary>Runs the script's commands in one call; the result holds each atomic group's outcome.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncScriptResult ExecuteScript([In, MarshalAs(UnmanagedType.Interface)] IEDM_Script argScript, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>Creates a folder of the type for each name under the parent (top level when null).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_CreateFoldersResult CreateFolders([In, MarshalAs(UnmanagedType.BStr)] string argFolderTypeGUID, [In, MarshalAs(UnmanagedType.Interface)] IULB_ACLEntry argHierarchyACLEntry, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] argHRIDs, int argRestrictedHRIDLookaheadMode, int argFolderAttributes, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argParentFolder);
        /// <summary>Downloads the revision's files of the types into the target folder, a subfolder for each type.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncFileResult DownloadDataFilesForItemRevision([In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, TULB_ReleasedFileTypeSet argFileTypes, [In, MarshalAs(UnmanagedType.BStr)] string argTargetPath, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        // A new ACL entry (object, user scope, permissions) and the entries set on an object.
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ACLEntry CreateACLEntry();
        /// <summary>
        /// The object is named by GUID plus its TEDM_ObjectClass. argReplace crosses as one byte,
        /// and the entries list holds ACL entries such as those from CreateACLEntry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncBasicResult SetACLEntries([In, MarshalAs(UnmanagedType.BStr)] string argObjectGUID, TEDM_ObjectClass argObjectClass, [MarshalAs(UnmanagedType.I1)] bool argReplace, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argEntries, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        // The vault explorer's (321) calls: all folders of the vault, folders deleted (a '|'-separated
        // list, a record for each), how many items folders hold, the folder types, a page of a folder's
        // items (of a relation, filtered and sorted), the vault's cache dropped, items moved to a folder
        // (a record for each) and its session checked.
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FoldersResult GetAllFolders(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
        /// <summary>
        /// Takes no callback or context, and its outcome comes only through the returned record
        /// list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncRecordResultList DeleteFolders([In, MarshalAs(UnmanagedType.BStr)] string argFolderGUIDs, TEDMS_VaultFlags argFlags);
        /// <summary>
        /// Takes the same relation, filter, sort field and sort order strings as
        /// GetItemsPerPageForFolder, so a count and the pages it spans can be requested with
        /// matching arguments. It takes no callback or context.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderItemsCountResult GetFolderItemsCount([In, MarshalAs(UnmanagedType.BStr)] string argFolderGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argRelationTypeGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [In, MarshalAs(UnmanagedType.BStr)] string argSortField, [In, MarshalAs(UnmanagedType.BStr)] string argSortOrder, TEDMS_GetOptions argOptions, TEDMS_VaultFlags argFlags);
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_FolderTypesResult GetAllFolderTypes(TEDMS_VaultFlags argFlags);
        /// <summary>
        /// Page and page size come last, after the callback and context. GetWhereUsed is different:
        /// its start index and limit come right after the GUID. Positional callers must follow each
        /// order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemsResult GetItemsPerPageForFolder([In, MarshalAs(UnmanagedType.BStr)] string argFolderGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRelationTypeGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFilter, [In, MarshalAs(UnmanagedType.BStr)] string argSortField, [In, MarshalAs(UnmanagedType.BStr)] string argSortOrder, TEDMS_GetOptions argOptions, TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext, int argPage, int argPageSize);
        /// <summary>
        /// A void call with no flags and no result object to wait on.
        /// </summary>
        void InvalidateCache();
        /// <summary>
        /// argItemGUIDs carries many GUIDs in one BSTR, while argFolderGUID names exactly one
        /// target folder.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncRecordResultList MoveItems([In, MarshalAs(UnmanagedType.BStr)] string argItemGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argFolderGUID, TEDMS_VaultFlags argFlags);
        /// <summary>
        /// Takes the usual flags, callback and context and returns a plain async result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_AsyncResult ValidateVaultSession(TEDMS_VaultFlags argFlags, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncCallback argCallback, [In, MarshalAs(UnmanagedType.Interface)] IEDM_AsyncContext argContext);
    }
}
