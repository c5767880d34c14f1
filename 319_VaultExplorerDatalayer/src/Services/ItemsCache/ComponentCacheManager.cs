/*
 * Keeps, per cache key, the items already fetched for one folder search, together with that
 * search's context and a map from parameter names to parameter types. EnsureCached must run first
 * to create the entry. Add then appends batches of items without repeating GUIDs and records the
 * reported total, and the getters read the entry back, returning null or zero when the key is
 * absent. Every public method except EnsureCached and ClearCache validates the token first, so a
 * null or blank key throws InvalidOperationException. The MEF attributes export one shared
 * instance, so all importers see the same cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace VaultExplorer.Datalayer.Services.ItemsCache
{
    [Export(typeof(IFlexibleBrowserCacheService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ComponentCacheManager : IFlexibleBrowserCacheService
    {
        #region Cache service implementation
        /// <summary>
        /// Returns only the items that were actually stored. Each incoming item is checked against
        /// the cached list, which already holds items accepted earlier in the same batch, so
        /// duplicates within the batch are dropped too: cache {A,B} plus input {A,C,C} stores and
        /// returns just [C]. The check scans the whole list once per item.
        /// </summary>
        public List<ItemBase> Add(CacheToken cacheToken, IEnumerable<ItemBase> components, int totalAmount)
        {
            ContractsHelper.RequiresNotNullArgument(components, nameof(components));

            cacheToken.Validate();

            // Throws instead of creating the entry, so EnsureCached must already have been called
            // for this key.
            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
            {
                throw new InvalidOperationException($"Cache for search context with folder '{cacheToken.CacheID}' is not initialized yet!");
            }

            var added = new List<ItemBase>(components.Count());
            foreach (var component in components)
            {
                if (currentFolderCache.Components.Any(c => c.GUID == component.GUID))
                {
                    Logger.DebugIf(DeepDiagnosticsOn, $"!!! Already cached item: '{component.HRID}'({component.GUID})");
                    continue;
                }
                added.Add(component);
                currentFolderCache.Components.Add(component);
            }

            // The total is overwritten with the caller's value even when nothing new was added.
            currentFolderCache.SearchContext.TotalAmount = totalAmount;
            // Entry is a struct and TryGetValue yields a copy, so the copy is stored back under
            // the same key.
            this.componentsCache[cacheToken.CacheID] = currentFolderCache;
            return added;
        }

        public VaultSearchContext GetSearchContext(CacheToken cacheToken)
        {
            cacheToken.Validate();

            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
            {
                return null;
            }
            return currentFolderCache.SearchContext;
        }

        /// <summary>
        /// Creates an empty entry under the request's token only when none exists. An existing
        /// entry keeps its earlier search context and items, and the passed context is then not
        /// stored.
        /// </summary>
        public void EnsureCached(VaultSearchContext searchContext)
        {
            ContractsHelper.RequiresNotNullArgument(searchContext, nameof(searchContext));
            
            if (!this.componentsCache.TryGetValue(searchContext.Request.CacheToken.CacheID, out var currentFolderCache))
            {
                currentFolderCache = new Entry()
                {
                    SearchContext = searchContext,
                    Components = new List<ItemBase>(),
                    ParameterTypes = new Dictionary<string, string>(),
                };
                this.componentsCache[searchContext.Request.CacheToken.CacheID] = currentFolderCache;
            }
        }

        /// <summary>
        /// Returns the live list that Add appends to, not a snapshot.
        /// </summary>
        public IEnumerable<ItemBase> Get(CacheToken cacheToken)
        {
            cacheToken.Validate();

            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
            {
                return null;
            }
            return currentFolderCache.Components;
        }

        /// <summary>
        /// Returns a new dictionary, so callers can modify the result without changing the cache.
        /// </summary>
        public IDictionary<string, string> GetParameterTypes(CacheToken cacheToken)
        {
            cacheToken.Validate();

            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
            {
                return null;
            }
            return new Dictionary<string, string>(currentFolderCache.ParameterTypes);
        }

        /// <summary>
        /// Keys that are not present are ignored, and an unknown cache key makes this a no-op.
        /// </summary>
        public void RemoveParameterTypes(CacheToken cacheToken, IEnumerable<string> parameterKeys)
        {
            cacheToken.Validate();
            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var parameterTypes))
                return;
            foreach (var key in parameterKeys)
            {
                parameterTypes.ParameterTypes.Remove(key);
            }
        }

        /// <summary>
        /// Zero when the key has no entry.
        /// </summary>
        public int GetItemsTotalAmount(CacheToken cacheToken)
        {
            cacheToken.Validate();

            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
            {
                return 0;
            }
            return currentFolderCache.SearchContext.TotalAmount;
        }

        public void ClearCache()
        {
            this.componentsCache.Clear();
        }

        /// <summary>
        /// Removing an absent key does nothing.
        /// </summary>
        public void Remove(CacheToken cacheToken)
        {
            cacheToken.Validate();
            this.componentsCache.Remove(cacheToken.CacheID);
        }

        /// <summary>
        /// Sets the total to the number of items actually held; for example, 25 cached items
        /// against a reported 100 makes the total 25.
        /// </summary>
        public void FixTotalAmountByCached(CacheToken cacheToken)
        {
            cacheToken.Validate();

            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
            {
                Logger.Debug($"-- !! requested folder id is absent in cache. possible error {cacheToken.CacheID}");
                return;
            }
            currentFolderCache.SearchContext.TotalAmount = currentFolderCache.Components.Count;
            this.componentsCache[cacheToken.CacheID] = currentFolderCache;
        }

        /// <summary>
        /// Records a type for each parameter name not yet known. The first type seen for a name is
        /// kept, and later differing types do not replace it. Null items or an unknown key leave
        /// the map unchanged.
        /// </summary>
        public void UpdateParameterTypesCacheFor(CacheToken cacheToken, IEnumerable<ItemBase> items)
        {
            cacheToken.Validate();

            if (items == null)
                return;
            if (!this.componentsCache.TryGetValue(cacheToken.CacheID, out var currentFolderCache))
                return;
            var allTypes = currentFolderCache.ParameterTypes;
            var changedParameters = items.SelectMany(c => c.AllParameters);
            foreach (var pair in changedParameters)
            {
                if (!allTypes.ContainsKey(pair.Key))
                {
                    allTypes.Add(pair.Key, pair.Value.Type);
                }
            }
        }
        #endregion

        #region Data
        // cache ID formed from folder GUID and HRID of vault
        // can't use only folder GUID, because in different vaults GUIDs are the same
        // as they are copied creating vaults by ini-files
        private readonly Dictionary<object, Entry> componentsCache = new Dictionary<object, Entry>();

        /// <summary>
        /// Per-key record. Its Components and ParameterTypes are references shared by every copy of
        /// the struct, so changes made through them persist without writing the entry back.
        /// </summary>
        private struct Entry
        {
            public override string ToString()
            {
                return $"CachedFolder({SearchContext.Request.FolderGUID}/{SearchContext.Request.FolderHRID}, components cached#:{this.Components?.Count.ToString()}, total#:{this.SearchContext.TotalAmount.ToString()})";
            }

            public VaultSearchContext SearchContext { get; set; }
            public IList<ItemBase> Components { get; set; }
            public IDictionary<string, string> ParameterTypes { get; set; }
        }
        #endregion

        /// <summary>
        /// Passed to Logger.DebugIf in Add to switch the duplicate-item trace on or off.
        /// </summary>
        private const bool DeepDiagnosticsOn = false;
    }
}
