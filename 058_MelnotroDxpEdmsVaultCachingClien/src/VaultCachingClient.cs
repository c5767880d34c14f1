/*
 * Answers vault read calls from a local database cache and goes to the server only for entries the
 * cache lacks, or to refresh it. Key-based lookups (item revisions and revision links) go through
 * GetWithCache. That method takes the fresh cached entries, fetches only the missing keys from the
 * server, writes them back and returns both. Whole-table types (folders and folder types) go
 * through GetWithCacheByFilter, which fills an empty cache from a full server listing and
 * refreshes expired tables on a background task. When SessionID equals OfflineSessionId, neither
 * helper calls the server and the cache is the only source, while folder writes still call the
 * proxy and update the cache only after success.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache2;
using Melnotro.Dxp.Edms.VaultCachingClient.Interface;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Vault;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Dxp.Edms.VaultCachingClient;

public partial class VaultCachingClient : VaultClientSM
{
    /// <summary>
    /// Session id value that marks the client as offline; IsOfflineMode compares SessionID with it.
    /// </summary>
    public const string OfflineSessionId = "-1";
    private readonly string vaultGuid;
    private readonly string vaultName;
    private readonly string userGuid;
    private readonly string baseDataPath;
    /// <summary>
    /// Holds one entry per result type while a background refresh of that type runs; TryAdd fails
    /// for a second caller, so at most one refresh per type runs at a time.
    /// </summary>
    private readonly ConcurrentDictionary<Type, bool> backgroundCacheUpdate = new();

    /// <summary>
    /// Only serviceUrl goes to the base client; the other values are kept so that each
    /// CachingService access can build a cache service for this vault and user.
    /// </summary>
    public VaultCachingClient(string baseDataPath, string serviceUrl, string vaultGuid, string vaultName,
        string userGuid) : base(
        serviceUrl)
    {
        this.vaultGuid = vaultGuid;
        this.vaultName = vaultName;
        this.userGuid = userGuid;
        this.baseDataPath = baseDataPath;
    }

    public bool IsOfflineMode => SessionID == OfflineSessionId;

    /// <summary>
    /// When offline, the info is built from the constructor values instead of coming from the base
    /// client.
    /// </summary>
    public override VaultInfo VaultInfo => IsOfflineMode
        ? new VaultInfo { GUID = vaultGuid, HRID = vaultName }
        : base.VaultInfo;

    public override VaultItemRevisionLinkList GetItemRevisionLinks(string filter,
        VaultRequestOptions? options = null)
    {
        // Only a filter the helper can reduce to a set of ParentItemRevisionGUID ids uses the
        // cache; any other filter goes straight to the server and nothing is cached.
        if (!FilterHelper.TryGetFilterObjectIds(filter, out var ids, "ParentItemRevisionGUID"))
        {
            return base.GetItemRevisionLinks(filter, options);
        }

        // When the caller passes options, loReferences is added to the caller's own object, which
        // the server query for missing parents then uses.
        options ??= new VaultRequestOptions();
        options.Add(VaultRequestOption.loReferences);

        // Links are keyed by parent revision GUID and are stored only if not already present,
        // never updated. The server query for missing parents uses a filter rebuilt from just the
        // missing GUIDs.
        var result = GetWithCache(
            ids.ToList(),
            obj => obj.ParentItemRevisionGUID,
            (cachingService, guids) => cachingService.GetItemRevisionLinksByParentRevision(guids).ToList(),
            (cachingService, obj) => cachingService.AddIfNotExists(obj),
            guids => base.GetItemRevisionLinks(FilterHelper.GetFilterForObjectIds(guids, "ParentItemRevisionGUID"), options)
                .ToALU()
        );

        _ALU_ItemRevisionLinkList list = new();
        list.AddRange(result);
        return new VaultItemRevisionLinkList(list);
    }

    public override _ALU_ItemRevisionList GetItemRevisions(List<string> revisionGuids,
        VaultRequestOptions? options = null)
    {
        return GetItemRevisions(revisionGuids, options, false);
    }

    /// <summary>
    /// With updateCache set and the client online, the cache read is skipped, so every requested
    /// revision is fetched again and stored with AddOrUpdate. Revisions in an initial life-cycle
    /// state are returned but never written to the cache.
    /// </summary>
    public _ALU_ItemRevisionList GetItemRevisions(List<string> revisionGuids, VaultRequestOptions? options,
        bool updateCache)
    {
        options ??= new VaultRequestOptions();
        options.Add(VaultRequestOption.loMetaData);

        var revisions = GetWithCache(
            revisionGuids,
            revision => revision.GUID,
            (cachingService, guids) => cachingService.GetItemRevisions(guids).ToList(),
            (cachingService, revision) => cachingService.AddOrUpdate(revision),
            guids => base.GetItemRevisions(guids, options),
            updateCache,
            (revs) => revs.Where(r => !ItemRevisionInPlannedState(r)).ToList()
        );

        _ALU_ItemRevisionList list = new();
        list.AddRange(revisions);

        return list;
    }

    public override VaultFolderList GetFolders(string filter = "", VaultRequestOptions? options = null)
    {
        return GetFolders(filter, options, false);
    }

    /// <summary>
    /// The server is always asked for every folder, with an empty filter. The caller's filter is
    /// applied only to the cache read, and a refresh replaces the whole folder table.
    /// </summary>
    public VaultFolderList GetFolders(string filter, VaultRequestOptions? options, bool updateCache)
    {
        options ??= new VaultRequestOptions();

        var folders = GetWithCacheByFilter(
            filter,
            cachingService => !cachingService.HasFolders(),
            (cachingService, flt) => cachingService.GetFoldersByFilter(flt, options).ToList(),
            (cachingService, objects) => cachingService.DeleteAllFolders(),
            (cachingService, objects) => cachingService.Add(objects),
            flt => base.GetFolders("", options).FolderList,
            updateCache
        );

        _ALU_FolderList list = new();
        list.AddRange(folders);
        return new VaultFolderList(list);
    }


    public _ALU_FolderList AddFolders(_ALU_FolderList folderList)
    {
        return AddOrUpdateFolders(new VaultFolderList(folderList), true).FolderList;
    }

    public override void AddFolders(VaultFolderList folderList)
    {
        AddOrUpdateFolders(folderList, true);
    }

    public _ALU_FolderList UpdateFolders(_ALU_FolderList folderList)
    {
        return AddOrUpdateFolders(new VaultFolderList(folderList), false).FolderList;
    }

    public override void UpdateFolders(VaultFolderList folderList)
    {
        AddOrUpdateFolders(folderList, false);
    }

    public _ALU_EditResultList MoveFolders(_ALU_MoveFolderList moveFolderList)
    {
        return DoMoveFolders(new VaultMoveFolderList(moveFolderList)).ResultList;
    }

    public override void MoveFolders(VaultMoveFolderList moveFolderList)
    {
        DoMoveFolders(moveFolderList);
    }

    public _ALU_EditResultList DeleteFoldersByGuids(List<string> guids, VaultRequestOptions? options = null)
    {
        // An empty list returns an empty result without a server call.
        if (guids.Count == 0)
        {
            return new _ALU_EditResultList();
        }

        var dxpGuids = new _StringList();
        dxpGuids.AddRange(guids);

        var result = ProxyClient.DeleteALU_Folders(VaultApiVersion, dxpGuids, options, SessionID);

        // Cached folders are removed only when the server reports success, so a failed delete
        // leaves them in the cache.
        if (result.Success)
        {
            CachingService.UsingWithWriteLock(cachingService =>
            {
                guids.ForEach(x => cachingService.DeleteFolder(x));
                cachingService.Save();
            });
        }

        return result.Results;
    }

    public override void DeleteFolders(List<string> guids, VaultRequestOptions? options = null)
    {
        DeleteFoldersByGuids(guids, options);
    }

    public override void DeleteFolderByGuid(string guid, VaultRequestOptions? options = null)
    {
        DeleteFoldersByGuids(new List<string>{guid}, options);
    }

    public _ALU_EditResultList MoveItems(_ALU_MoveItemList moveItemList)
    {
        return DoMoveItems(new VaultMoveItemList(moveItemList)).ResultList;
    }

    public override void MoveItems(VaultMoveItemList moveItemList)
    {
        DoMoveItems(moveItemList);
    }

    #region LifeCycles cache

    /// <summary>
    /// When the cache holds no states at all, an empty list is returned without running the filter
    /// query.
    /// </summary>
    private VaultLifeCycleStateList ReadLifeCycleStatesFromCacheService(IDbCachingService service, string filter,
        VaultRequestOptions? options)
    {
        if (service.HasLifeCycleStates())
        {
            var lifeCycleStates = service.GetLifeCycleStatesByFilter(filter, options).Select(x => x.Entity).ToList();
            _ALU_LifeCycleStateList list = new();
            list.AddRange(lifeCycleStates);
            return new VaultLifeCycleStateList(list);
        }

        return new VaultLifeCycleStateList();
    }

    private VaultLifeCycleStateList InternalGetLifeCycleStates(string filter)
    {
        var options = new VaultRequestOptions(VaultRequestOption.loReferences);

        VaultLifeCycleStateList result;
        // Online, the server result is returned at once and written to the cache on a background
        // task. A null or empty filter means the full list, which replaces the whole table.
        if (!IsOfflineMode)
        {
            result = base.GetLifeCycleStates(filter, options);
            Task.Factory.StartNew(() => { WriteLifeCycleStatesToCacheService(result, string.IsNullOrEmpty(filter)); });
        }
        else
        {
            result = CachingService.UsingWithReadLock(cachingService =>
                ReadLifeCycleStatesFromCacheService(cachingService, filter, options), out _);
        }

        return result;
    }

    private void WriteLifeCycleStatesToCacheService(VaultLifeCycleStateList list, bool replaceAll)
    {
        CachingService.UsingWithWriteLock(service =>
        {
            // Replacing all states ensures states deleted on the server do not linger in the
            // offline cache. A filtered list only adds or updates the states it holds.
            if (replaceAll)
                service.DeleteAllLifeCycleStates();
            list.LifeCycleStateList.ForEach(service.AddOrUpdate);
            service.Save();
        });
    }

    public override VaultLifeCycleStateList GetLifeCycleStates(string filter, VaultRequestOptions? options = null)
    {
        // The options argument is not used; InternalGetLifeCycleStates builds its own options with
        // loReferences.
        return ExecuteWithMemCache<VaultLifeCycleStateList>(v => InternalGetLifeCycleStates(filter));
    }

    public VaultLifeCycleStateList GetLifeCycleStates(string filter, VaultRequestOptions? options, bool updateCache)
    {
        // Passes updateCache on to the memory cache together with ExpirationTimeout; options is
        // ignored here too.
        return ExecuteWithMemCache(v => InternalGetLifeCycleStates(filter), ExpirationTimeout, updateCache);
    }

    #endregion


    public override VaultFolderTypeList GetFolderTypes(string filter = "")
    {
        return GetFolderTypes(filter, false);
    }

    public VaultFolderTypeList GetFolderTypes(string filter, bool updateCache)
    {
        // Unsupported folder types are removed from the server list before it is cached, so they
        // never reach the cache or the result.
        var folderTypes = GetWithCacheByFilter(
            filter,
            cachingService => !cachingService.HasFolderTypes(),
            (cachingService, flt) => cachingService.GetFolderTypesByFilter(flt).ToList(),
            (cachingService, objects) => cachingService.DeleteAllFolderTypes(),
            (cachingService, objects) => cachingService.Add(objects),
            flt => base.GetFolderTypes("").RemoveUnsupported().FolderTypeList,
            updateCache
        );

        _ALU_FolderTypeList list = new();
        list.AddRange(folderTypes);
        return new VaultFolderTypeList(list);
    }

    /// <summary>
    /// A null list yields an empty string list instead of throwing.
    /// </summary>
    private class StringList : _StringList
    {
        public StringList(List<string>? stringList)
        {
            if (stringList is not null)
            {
                AddRange(stringList);
            }
        }
    }

    public override ALU_URLResultList GetItemRevisionDownloadUrls2(List<string> revisionGuids,
        VaultRequestOptions? options = null)
    {
        // loLocalLinkDownload is the default only when the caller passed no options; a caller's
        // options are sent as given.
        options ??= new VaultRequestOptions(VaultRequestOption.loLocalLinkDownload);

        return base.GetItemRevisionDownloadUrls2(revisionGuids, options);
    }

    public override string GetItemRevisionDownloadUrl(string itemRevisionGuid, VaultRequestOptions? options = null)
    {
        options ??= new VaultRequestOptions(VaultRequestOption.loLocalLinkDownload);

        return base.GetItemRevisionDownloadUrl(itemRevisionGuid, options);
    }

    /// <summary>
    /// Each read of this property builds a new cache service, so every UsingWith call works on a
    /// fresh instance, and a change to UseAdvancedCache takes effect on the next access.
    /// </summary>
    protected IDbCachingService CachingService => GetCachingService();

    protected bool UseAdvancedCache { get; set; }

    public void InvalidateCache()
    {
        CachingService.UsingWithWriteLock(cachingService => cachingService.InvalidateCache());
    }

    private VaultEditResultList DoMoveItems(VaultMoveItemList moveItemList)
    {
        // An empty move list returns an empty result without a server call.
        if (moveItemList.Count == 0)
        {
            return new VaultEditResultList();
        }

        return new VaultEditResultList(
            ProxyClient.MoveALU_Items(VaultApiVersion, null, moveItemList.MoveItemList, SessionID).Results);
    }

    /// <summary>
    /// Example: keys A, B and C, with A cached and fresh, B cached but expired, and C absent. A is
    /// kept, B and C are fetched online, and the result is B, C followed by A. Result order is
    /// online objects first, not key order.
    /// </summary>
    private List<TResult> GetWithCache<TResult>(List<string> keys,
        Func<TResult, string> getObjectKey,
        Func<IDbCachingService, List<string>, List<EntityWithExpiration<TResult>>> getObjectsFromCache,
        Action<IDbCachingService, TResult> putObjectToCache,
        Func<List<string>, List<TResult>> getOnlineObjects,
        bool updateCache = false,
        Func<List<TResult>, List<TResult>>? filterObjectsToCache = null)
    {
        var cachedObjectsWithExpiration = new List<EntityWithExpiration<TResult>>();

        // Offline mode ignores updateCache, because the cache is the only source.
        if (!updateCache || IsOfflineMode)
        {
            cachedObjectsWithExpiration = CachingService.UsingWithReadLock(cachingService =>
                getObjectsFromCache.Invoke(cachingService, keys), out var success);
            // A failed cache read counts as an empty cache, so every key is treated as missing.
            if (!success)
            {
                cachedObjectsWithExpiration = new List<EntityWithExpiration<TResult>>();
            }
        }

        var cachedObjects = cachedObjectsWithExpiration
            .Where(revision => !revision.IsExpired)
            .Select(revision => revision.Entity)
            .ToList();

        var cachedObjectKeys = cachedObjects.Select(getObjectKey).ToHashSet();

        var missingKeys = keys.Where(key => !cachedObjectKeys.Contains(key)).ToList();

        // Offline, missing keys stay missing and no server call is made.
        var onlineObjects = missingKeys.Count > 0 && !IsOfflineMode
            ? getOnlineObjects.Invoke(missingKeys)
            : new List<TResult>();

        if (onlineObjects.Count > 0)
        {
            // The filter limits only what is written to the cache; the full online list is still
            // returned.
            var objectsToCache = filterObjectsToCache != null
                ? filterObjectsToCache.Invoke(onlineObjects)
                : onlineObjects;

            CachingService.UsingWithWriteLock(cachingService =>
            {
                foreach (var entity in objectsToCache)
                {
                    putObjectToCache.Invoke(cachingService, entity);
                }

                cachingService.Save();
            });

            // Expired cached entries are left out here. A key whose expired entry the server did
            // not return again is missing from the result.
            var resList = onlineObjects.Concat(cachedObjects).ToList();

            return resList;
        }

        // Reached when nothing came from the server: all keys were fresh, the client is offline,
        // or the server returned nothing. Expired entries are returned too.
        return cachedObjectsWithExpiration.Select(revision => revision.Entity).ToList();
    }

    private List<TResult>
        GetWithCacheByFilter<TResult>(
            string filter,
            Func<IDbCachingService, bool> isCacheEmpty,
            Func<IDbCachingService, string, List<EntityWithExpiration<TResult>>> getObjectsFromCache,
            Action<IDbCachingService, List<TResult>>? deleteObjectsFromCache,
            Action<IDbCachingService, List<TResult>>? putObjectsToCache,
            Func<string, List<TResult>> getOnlineObjects,
            bool updateCache = false)
    {
        // If the read is skipped (updateCache while online), cacheEmpty stays true, which forces
        // the synchronous refresh below.
        var cacheEmpty = true;
        var success = true;

        var cachedObjectsWithExpiration = new List<EntityWithExpiration<TResult>>();

        if (!updateCache || IsOfflineMode)
        {
            cachedObjectsWithExpiration = CachingService.UsingWithReadLock(cachingService =>
            {
                cacheEmpty = isCacheEmpty.Invoke(cachingService);
                if (!cacheEmpty)
                {
                    return getObjectsFromCache.Invoke(cachingService, filter);
                }

                return new List<EntityWithExpiration<TResult>>();
            }, out success);
        }

        // Expiry is checked only on entries that match the filter, so a stale table is noticed
        // only when a filtered read returns a stale row.
        var hasExpiredObjects =
            cachedObjectsWithExpiration.Exists(entity => entity.IsExpired);

        if (!IsOfflineMode)
        {
            // If the cache is empty, the read failed or was skipped, the fetch, write and re-read
            // happen now. If the server returns nothing, the method falls through and returns the
            // cached list, which may be empty.
            if (!success || cacheEmpty)
            {
                var onlineResult = GetOnlineWithRefreshOfCache(true);
                if (onlineResult is not null)
                {
                    return onlineResult;
                }
            }
            else if (hasExpiredObjects)
            {
                // Stale entries are returned at once and the refresh runs on a background task,
                // guarded per result type. If a refresh is already running, this one is skipped.
                Task.Factory.StartNew(() =>
                {
                    if (TryAcquireBackgroundCacheUpdate<TResult>())
                    {
                        try
                        {
                            //update async cache after all expired objects has been returned from cache

                            GetOnlineWithRefreshOfCache(false);
                        }
                        finally
                        {
                            ReleaseBackgroundCacheUpdate<TResult>();
                        }
                    }
                });
            }
        }

        return cachedObjectsWithExpiration
            .Select(o => o.Entity)
            .ToList();

        // The delete callbacks passed in by this class ignore the list and clear the whole table,
        // so their server queries ignore the caller's filter and fetch every entry; the filter
        // applies to the cache read that follows.
        List<TResult>? GetOnlineWithRefreshOfCache(bool returnUpdatedObjects = true)
        {
            // An empty server result returns null before anything is deleted, so an empty response
            // never wipes the cache.
            var onlineObjects = getOnlineObjects.Invoke(filter);
            if (onlineObjects.Count == 0)
            {
                return null;
            }

            var expiredObjects = cachedObjectsWithExpiration
                .FindAll(o => o.IsExpired)
                .Select(o => o.Entity)
                .ToList();

            // Delete and put happen inside one write lock, so a reader never sees the table
            // between clearing and refilling.
            CachingService.UsingWithWriteLock(cachingService =>
            {
                deleteObjectsFromCache.Invoke(cachingService, expiredObjects);
                putObjectsToCache.Invoke(cachingService, onlineObjects);
                cachingService.Save();
            });

            if (!returnUpdatedObjects)
            {
                return null;
            }

            // The cache is read again so the caller's filter applies to the fresh data. This
            // assigns the success variable of the enclosing method, and the background call
            // returns earlier, before this read.
            var updatedObjects =
                CachingService.UsingWithReadLock(cachingService =>
                        getObjectsFromCache.Invoke(cachingService, filter), out success)
                    .Select(o => o.Entity)
                    .ToList();

            // If the re-read fails, the unfiltered server list is returned instead.
            if (!success)
            {
                updatedObjects = onlineObjects;
            }

            return updatedObjects;
        }
    }


    private IDbCachingService GetCachingService()
    {
        // Picks the Cache2 implementation when UseAdvancedCache is set and the Cache
        // implementation otherwise, both rooted at the same path, vault and user.
        return UseAdvancedCache
            ? new Cache2.DbCachingService(baseDataPath, vaultGuid, userGuid)
            : new Cache.DbCachingService(baseDataPath, vaultGuid, userGuid);
    }

    /// <summary>
    /// A revision counts as planned when its state is an initial state; an unknown state gives
    /// false, so such a revision is cached.
    /// </summary>
    private bool ItemRevisionInPlannedState(ALU_ItemRevision revision)
    {
        var state = GetLifeCycleStateByGuid(revision.LifeCycleStateGUID);
        return state?.IsInitialState ?? false;
    }

    /// <summary>
    /// Returns false when a refresh of the same type already holds the entry.
    /// </summary>
    private bool TryAcquireBackgroundCacheUpdate<T>()
    {
        return backgroundCacheUpdate.TryAdd(typeof(T), true);
    }

    /// <summary>
    /// Called in a finally block, so a failed refresh still frees the type for the next one.
    /// </summary>
    private void ReleaseBackgroundCacheUpdate<T>()
    {
        backgroundCacheUpdate.TryRemove(typeof(T), out _);
    }
}
