using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Melnotro.Sdk.DxpAppServer.Vault;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's vault service, in the session the given function returns. Objects are
    /// asked for by a filter over their properties (<c>GUID IN ('a','b')</c>, <c>CONTENTTYPEGUID='x'</c>;
    /// an empty filter asks for all).
    /// </summary>
    public class VaultClient
    {
        private readonly string serviceUrl;
        private Func<string> sessionId;
        private readonly ConcurrentDictionary<string, object> memoryCache;
        private readonly bool cachesRequests;
        private VaultClient memoryCachedClient;
        private string guid;
        private DateTime memoryCacheStarted = DateTime.UtcNow;
        private VaultServiceProxyClient proxyClient;

        public VaultClient(string serviceUrl, Func<string> sessionId)
            : this(serviceUrl, sessionId, new ConcurrentDictionary<string, object>(), false)
        {
        }

        /// <summary>A client whose session is set through SessionID.</summary>
        public VaultClient(string serviceUrl)
            : this(serviceUrl, () => null)
        {
        }

        private VaultClient(string serviceUrl, Func<string> sessionId, ConcurrentDictionary<string, object> memoryCache, bool cachesRequests)
        {
            this.serviceUrl = serviceUrl;
            this.sessionId = sessionId;
            this.memoryCache = memoryCache;
            this.cachesRequests = cachesRequests;
        }

        /// <summary>The vault service's edit operations, called with the API version and session.</summary>
        protected VaultServiceProxyClient ProxyClient => proxyClient ?? (proxyClient = new VaultServiceProxyClient(serviceUrl));

        /// <summary>The version of the vault service's API the edit operations ask for.</summary>
        protected string VaultApiVersion => "1.0";

        public string SessionID
        {
            get => sessionId();
            set => sessionId = () => value;
        }

        /// <summary>The vault's GUID, asked of the vault once.</summary>
        public string Guid => guid ?? (guid = GetVaultInfo().GUID);

        public VaultInfo GetVaultInfo() => Invoke<VaultInfo>("GetVaultInfo");

        public virtual VaultInfo VaultInfo => GetVaultInfo();

        public VaultItemList GetItems(string filter, VaultRequestOptions options = null)
        {
            var result = new VaultItemList();
            result.AddRange(Invoke<List<ALU_Item>>("GetItems", ("filter", filter), ("options", options)).Select(i => new VaultItem(i)));
            return result;
        }

        /// <summary>The vault service's address.</summary>
        public Uri ServiceURL => new Uri(serviceUrl);

        public Task<VaultItemList> GetItemsAsync(string filter, VaultRequestOptions options) =>
            Task.Run(() => GetItems(filter, options));

        public Task<VaultItemLinkList> GetItemLinksAsync(string filter, VaultRequestOptions options) =>
            Task.Run(() => GetItemLinks(filter, options));

        /// <summary>The revision with the GUID; null when there is none.</summary>
        public VaultItemRevision GetItemRevisionByGuid(string revisionGuid, VaultRequestOptions options) =>
            GetItemRevisions(DatabaseExtensions.GenerateSqlInClause(new[] { revisionGuid }, ALU_Object.GUID_PropName), options).FirstOrDefault();

        /// <summary>Deletes the items softly (they can be restored), taking with them what the mode says.</summary>
        public Task SoftDeleteItemsAsync(List<string> itemGuids, SoftDeleteMode mode, VaultRequestOptions options) =>
            Task.Run(() => Invoke<object>("SoftDeleteItems", ("itemGuids", itemGuids), ("mode", mode), ("options", options)));

        public VaultItem GetItemByGuid(string itemGuid, VaultRequestOptions options) =>
            GetItems(DatabaseExtensions.GenerateSqlInClause(new[] { itemGuid }, ALU_Object.GUID_PropName), options).FirstOrDefault();

        public VaultItemLinkList GetItemLinks(string filter, VaultRequestOptions options)
        {
            var result = new VaultItemLinkList();
            result.AddRange(Invoke<List<ALU_ItemLink>>("GetItemLinks", ("filter", filter), ("options", options)).Select(l => new VaultItemLink(l)));
            return result;
        }

        public virtual _ALU_ItemRevisionList GetItemRevisions(List<string> revisionGuids, VaultRequestOptions options = null) =>
            Invoke<_ALU_ItemRevisionList>("GetItemRevisions", ("filter", DatabaseExtensions.GenerateSqlInClause(revisionGuids, ALU_Object.GUID_PropName)), ("options", options));

        /// <summary>The revisions a filter selects.</summary>
        public List<VaultItemRevision> GetItemRevisions(string filter, VaultRequestOptions options) =>
            Invoke<_ALU_ItemRevisionList>("GetItemRevisions", ("filter", filter), ("options", options)).Select(r => new VaultItemRevision(r)).ToList();

        public _ALU_ItemRevisionList GetItemRevisionsByItemIds(List<string> itemGuids, VaultRequestOptions options = null) =>
            Invoke<_ALU_ItemRevisionList>("GetItemRevisions", ("filter", DatabaseExtensions.GenerateSqlInClause(itemGuids, "ItemGUID")), ("options", options));

        public virtual VaultItemRevisionLinkList GetItemRevisionLinks(string filter, VaultRequestOptions options = null)
        {
            var result = new VaultItemRevisionLinkList();
            result.AddRange(Invoke<List<ALU_ItemRevisionLink>>("GetItemRevisionLinks", ("filter", filter), ("options", options)).Select(l => new VaultItemRevisionLink(l)));
            return result;
        }

        /// <summary>The lifecycle states with the given GUIDs; all of them for an empty list.</summary>
        public _ALU_LifeCycleStateList GetLifeCycleStates(List<string> guids, VaultRequestOptions options = null) =>
            Invoke<_ALU_LifeCycleStateList>("GetLifeCycleStates",
                ("filter", guids.Any() ? DatabaseExtensions.GenerateSqlInClause(guids, ALU_Object.GUID_PropName) : ""), ("options", options));

        public virtual VaultFolderList GetFolders(string filter, VaultRequestOptions options = null)
        {
            var result = new VaultFolderList();
            result.AddRange(Invoke<List<ALU_Folder>>("GetFolders", ("filter", filter), ("options", options)).Select(f => new VaultFolder(f)));
            return result;
        }

        public Task<VaultFolderList> GetFoldersAsync(string filter, VaultRequestOptions options = null) =>
            Task.Run(() => GetFolders(filter, options));

        public virtual void AddFolders(VaultFolderList folderList) =>
            ProxyClient.AddALU_Folders(VaultApiVersion, folderList.FolderList, SessionID);

        public virtual void UpdateFolders(VaultFolderList folderList) =>
            ProxyClient.UpdateALU_Folders(VaultApiVersion, folderList.FolderList, SessionID);

        public virtual void MoveFolders(VaultMoveFolderList moveFolderList) =>
            ProxyClient.MoveALU_Folders(VaultApiVersion, null, moveFolderList.MoveFolderList, SessionID);

        public virtual void DeleteFolders(List<string> guids, VaultRequestOptions options = null)
        {
            var list = new _StringList();
            list.AddRange(guids);
            ProxyClient.DeleteALU_Folders(VaultApiVersion, list, options, SessionID);
        }

        public virtual void DeleteFolderByGuid(string guid, VaultRequestOptions options = null) =>
            DeleteFolders(new List<string> { guid }, options);

        public virtual void MoveItems(VaultMoveItemList moveItemList) =>
            ProxyClient.MoveALU_Items(VaultApiVersion, null, moveItemList.MoveItemList, SessionID);

        /// <summary>The lifecycle states a filter selects.</summary>
        public virtual VaultLifeCycleStateList GetLifeCycleStates(string filter, VaultRequestOptions options = null) =>
            new VaultLifeCycleStateList(Invoke<_ALU_LifeCycleStateList>("GetLifeCycleStates", ("filter", filter), ("options", options)));

        /// <summary>The lifecycle state with the GUID; null when there is none.</summary>
        public VaultLifeCycleState GetLifeCycleStateByGuid(string guid) =>
            string.IsNullOrEmpty(guid) ? null : ExecuteWithMemCache(v => v.GetLifeCycleStates(new List<string> { guid })).Select(s => new VaultLifeCycleState(s)).FirstOrDefault();

        /// <summary>The lifecycle definition with the GUID; null when there is none.</summary>
        public VaultLifeCycleDefinition GetLifeCycleDefinitionByGuid(string guid, VaultRequestOptions options) =>
            Invoke<List<ALU_LifeCycleDefinition>>("GetLifeCycleDefinitions", ("filter", DatabaseExtensions.GenerateSqlInClause(new[] { guid }, ALU_Object.GUID_PropName)), ("options", options))
                .Select(d => new VaultLifeCycleDefinition(d)).FirstOrDefault();

        /// <summary>The links whose parent is the item.</summary>
        public Task<VaultItemLinkList> GetItemLinksByParentAsync(string parentItemGuid) =>
            GetItemLinksAsync(DatabaseExtensions.GenerateSqlInClause(new[] { parentItemGuid }, "ParentItemGUID"), null);

        public Task<VaultItem> GetItemByGuidAsync(string itemGuid) =>
            Task.Run(() => GetItemByGuid(itemGuid, null));

        public Task<List<VaultItemRevision>> GetItemRevisionsAsync(string filter) =>
            Task.Run(() => GetItemRevisions(filter, null));

        public Task<VaultLifeCycleStateList> GetLifeCycleStatesAsync() =>
            Task.Run(() => GetLifeCycleStates(string.Empty));

        public Task<List<VaultLifeCycleStage>> GetLifeCycleStagesAsync() =>
            Task.Run(() => Invoke<List<ALU_LifeCycleStage>>("GetLifeCycleStages", ("filter", ""), ("options", null)).Select(s => new VaultLifeCycleStage(s)).ToList());

        /// <summary>The parameters of the item with the GUID.</summary>
        public Task<List<VaultItemParameter>> GetItemParametersByOwnerGUIDAsync(string itemGuid) =>
            Task.Run(() => Invoke<List<ALU_ItemParameter>>("GetItemParameters", ("filter", DatabaseExtensions.GenerateSqlInClause(new[] { itemGuid }, "OwnerGUID")), ("options", null))
                .Select(p => new VaultItemParameter(p)).ToList());

        /// <summary>The revision parameters the filter selects (271: a project's revisions by their project GUID parameter).</summary>
        public List<VaultItemRevisionParameter> GetItemRevisionParameters(string filter) =>
            Invoke<List<ALU_ItemRevisionParameter>>("GetItemRevisionParameters", ("filter", filter), ("options", null)).Select(p => new VaultItemRevisionParameter(p)).ToList();

        /// <summary>The parameters of the revision with the GUID.</summary>
        public Task<List<VaultItemRevisionParameter>> GetItemRevisionParametersByOwnerGUIDAsync(string revisionGuid) =>
            Task.Run(() => Invoke<List<ALU_ItemRevisionParameter>>("GetItemRevisionParameters", ("filter", DatabaseExtensions.GenerateSqlInClause(new[] { revisionGuid }, "OwnerGUID")), ("options", null))
                .Select(p => new VaultItemRevisionParameter(p)).ToList());

        /// <summary>The changes into a state of the stage, of the item, of the revision when one is given.</summary>
        public Task<List<ALU_LifeCycleStateChange>> GetLifeCycleStateChangesAsync(string stage, string item, string version) =>
            Task.Run(() => Invoke<List<ALU_LifeCycleStateChange>>("GetLifeCycleStateChanges", ("stage", stage), ("item", item), ("version", version)));

        public virtual VaultFolderTypeList GetFolderTypes(string filter = "") =>
            new VaultFolderTypeList(Invoke<_ALU_FolderTypeList>("GetFolderTypes", ("filter", filter)));

        public List<ALU_Tag> GetTags(string filter, VaultRequestOptions options = null) =>
            Invoke<List<ALU_Tag>>("GetTags", ("filter", filter), ("options", options));

        /// <summary>All the vault's folders.</summary>
        public VaultFolderList GetAllFolders() => GetFolders(string.Empty);

        public void AddTags(ALU_Tag[] tags) => Invoke<object>("AddTags", ("tags", tags));

        public void UpdateTags(ALU_Tag[] tags) => Invoke<object>("UpdateTags", ("tags", tags));

        public void RemoveTags(ALU_Tag[] tags) => Invoke<object>("RemoveTags", ("tags", tags));

        /// <summary>Whether any item has the tag.</summary>
        public bool IsTagUsed(string tagGuid) => Invoke<bool>("IsTagUsed", ("tagGuid", tagGuid));

        /// <summary>The items of the source tags get the target tag; the source tags go.</summary>
        public Task MergeTagsAsync(List<string> sourceTagGuids, string targetTagGuid) =>
            Task.Run(() => Invoke<object>("MergeTags", ("sourceTagGuids", sourceTagGuids), ("targetTagGuid", targetTagGuid)));

        /// <summary>The items get the tag (of the tag's family, in place of the one they had).</summary>
        public Task UpdateTagsForItems(List<string> itemGuids, string tagGuid) =>
            Task.Run(() => Invoke<object>("UpdateTagsForItems", ("itemGuids", itemGuids), ("tagGuid", tagGuid)));

        public List<VaultRevisionNamingScheme> GetRevisionNamingSchemes(string filter, VaultRequestOptions options) =>
            Invoke<List<ALU_RevisionNamingScheme>>("GetRevisionNamingSchemes", ("filter", filter), ("options", options))
                .Select(s => new VaultRevisionNamingScheme(s)).ToList();

        /// <summary>Adds the (not yet released) revision to its item.</summary>
        public void AddItemRevision(VaultItemRevision revision) =>
            Invoke<object>("AddItemRevisions", ("revisions", new[] { revision.ToAlu() }));

        /// <summary>Runs the script's commands, waiting for them to finish when asked to.</summary>
        public void ExecuteScript(VaultScript script, bool waitForCompletion) =>
            Invoke<object>("ExecuteScript", ("script", script), ("waitForCompletion", waitForCompletion));

        /// <summary>The actions the user may take on objects of the kind.</summary>
        public void CheckActionPermissions(string entityType, out List<string> permittedActions, VaultRequestOptions options) =>
            permittedActions = Invoke<List<string>>("CheckActionPermissions", ("entityType", entityType), ("options", options)) ?? new List<string>();

        /// <summary>One page of the vault's search.</summary>
        public ALU_RawSearchResult ALU_RawSearchVault(ALU_RawSearchParams parameters) =>
            Invoke<ALU_RawSearchResult>("RawSearchVault", ("parameters", parameters));

        /// <summary>Where each revision's files are downloaded from, in the order of the GUIDs.</summary>
        public List<string> GetItemRevisionDownloadUrls(List<string> revisionGuids, VaultRequestOptions options) =>
            Invoke<List<string>>("GetItemRevisionDownloadUrls", ("revisionGuids", revisionGuids), ("options", options));

        /// <summary>Where each revision is downloaded from, with each one's result.</summary>
        public virtual ALU_URLResultList GetItemRevisionDownloadUrls2(List<string> revisionGuids, VaultRequestOptions options = null) =>
            Invoke<ALU_URLResultList>("GetItemRevisionDownloadUrls2", ("revisionGuids", revisionGuids), ("options", options));

        public virtual string GetItemRevisionDownloadUrl(string itemRevisionGuid, VaultRequestOptions options = null) =>
            GetItemRevisionDownloadUrls(new List<string> { itemRevisionGuid }, options).FirstOrDefault();

        /// <summary>Where each image (by its key in the vault's storage) is downloaded from, in the order of the keys.</summary>
        public List<string> GetImageDownloadUrls(List<string> imageKeys) =>
            Invoke<List<string>>("GetImageDownloadUrls", ("imageKeys", imageKeys));

        /// <summary>
        /// A page of the items whose revisions use the item's revisions, with those revisions, the
        /// relations, how many such items there are in all and whether the user may see them all.
        /// </summary>
        public void GetWhereUsedByItem(WhereUsedByItemParams parameters, out VaultItemList items, out List<WhereUsedRelation> relations,
            out int totalCount, out bool isAllParentItemsAccessible, VaultRequestOptions options)
        {
            var result = Invoke<WhereUsedByItemResult>("GetWhereUsedByItem", ("parameters", parameters), ("options", options));
            items = new VaultItemList();
            items.AddRange(result.Items.Select(i => new VaultItem(i)));
            relations = result.Relations;
            totalCount = result.TotalCount;
            isAllParentItemsAccessible = result.IsAllParentItemsAccessible;
        }

        public void GetWhereUsedByItem(WhereUsedByItemParams parameters, out VaultItemList items, out List<WhereUsedRelation> relations,
            out int totalCount, VaultRequestOptions options) =>
            GetWhereUsedByItem(parameters, out items, out relations, out totalCount, out _, options);

        /// <summary>
        /// Runs the requests on a client whose answers are kept in this client's memory: the same
        /// request is asked of the vault once.
        /// </summary>
        /// <summary>
        /// As ExecuteWithMemCache(requests), with what the memory keeps dropped first when it is
        /// older than <paramref name="expiration"/> or <paramref name="updateCache"/> asks so.
        /// </summary>
        public T ExecuteWithMemCache<T>(Func<VaultClient, T> requests, TimeSpan expiration, bool updateCache)
        {
            if (updateCache || DateTime.UtcNow - memoryCacheStarted > expiration)
            {
                memoryCache.Clear();
                memoryCacheStarted = DateTime.UtcNow;
            }

            return ExecuteWithMemCache(requests);
        }

        public T ExecuteWithMemCache<T>(Func<VaultClient, T> requests) =>
            requests(memoryCachedClient ?? (memoryCachedClient = new VaultClient(serviceUrl, sessionId, memoryCache, true)));

        /// <summary>
        /// The objects for the given keys: those kept in memory under a key, the others asked of the
        /// vault in one request and kept under the key <paramref name="keyOf"/> gives each.
        /// </summary>
        public List<T> ExecuteWithMemCache<T>(List<object> keys, Func<object, string> keyOf, Func<VaultClient, List<object>, IEnumerable<T>> request)
        {
            string CacheKey(object key) => typeof(T).FullName + ":" + key;
            var result = new List<T>();
            var missing = new List<object>();
            foreach (var key in keys)
            {
                if (memoryCache.TryGetValue(CacheKey(key), out var cached))
                {
                    result.Add((T)cached);
                }
                else
                {
                    missing.Add(key);
                }
            }

            if (missing.Any())
            {
                foreach (var fetched in request(this, missing))
                {
                    memoryCache[CacheKey(keyOf(fetched))] = fetched;
                    result.Add(fetched);
                }
            }

            return result;
        }

        private T Invoke<T>(string operation, params (string Name, object Value)[] arguments)
        {
            var all = new[] { ("sessionId", (object)sessionId()) }.Concat(arguments).ToArray();
            if (!cachesRequests)
            {
                return SoapInvoker.Invoke<T>(serviceUrl, operation, all);
            }

            var key = operation + "(" + string.Join(",", arguments.Select(a => a.Value is IEnumerable values && !(a.Value is string)
                ? string.Join("|", values.Cast<object>())
                : Convert.ToString(a.Value))) + ")";
            return (T)memoryCache.GetOrAdd(key, _ => SoapInvoker.Invoke<T>(serviceUrl, operation, all));
        }
    }

    /// <summary>
    /// The vault's GUID, name and its parameters, each written "Name=Value".
    /// </summary>
    public class VaultInfo
    {
        public string GUID { get; set; }
        public string HRID { get; set; }
        public string Name { get; set; }
        public string[] Parameters { get; set; } = new string[0];
    }
}
