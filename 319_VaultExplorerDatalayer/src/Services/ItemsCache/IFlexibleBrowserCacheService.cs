using System.Collections.Generic;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace VaultExplorer.Datalayer.Services.ItemsCache
{
    /// <summary>
    /// Per-search cache of loaded items and parameter types, keyed by token.
    /// </summary>
    public interface IFlexibleBrowserCacheService
    {
        /// <summary>
        /// Gets a copy of search context to use.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <returns>Search context, or null if no search state exists for the token.</returns>
        VaultSearchContext GetSearchContext(CacheToken cacheToken);

        /// <summary>
        /// Ensures that the state exists in cache for the specified search context.
        /// </summary>
        /// <param name="searchContext">Context that specifies the search parameters.</param>
        void EnsureCached(VaultSearchContext searchContext);

        /// <summary>
        /// Adds the specified items to the cache for this token.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <param name="items">Items to be cached.</param>
        /// <param name="totalAmount">The total amount of items for this search request.</param>
        /// <returns>Items from the collection that have been cached already.</returns>
        List<ItemBase> Add(CacheToken cacheToken, IEnumerable<ItemBase> items, int totalAmount);

        /// <summary>
        /// Removes the search state for the specified token from the cache.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        void Remove(CacheToken cacheToken);

        /// <summary>
        /// Gets the cached items for the specified token.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <returns>Cached items.</returns>
        IEnumerable<ItemBase> Get(CacheToken cacheToken);

        /// <summary>
        /// Gets parameter types the cached items might have for the specified token.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <returns>Parameter types.</returns>
        IDictionary<string, string> GetParameterTypes(CacheToken cacheToken);

        /// <summary>
        /// Removes the specified parameters from the cached types dictionary.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <param name="parameterKey">Parameter keys to be removed.</param>
        void RemoveParameterTypes(CacheToken cacheToken, IEnumerable<string> parameterKey);

        /// <summary>
        /// Updates parameter types cache for the specified token with parameters available in the items provided.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <param name="items">Items with the parameters to be cached.</param>
        void UpdateParameterTypesCacheFor(CacheToken cacheToken, IEnumerable<ItemBase> items);

        /// <summary>
        /// Gets the the total amount of items expected for the specified search.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        /// <returns>Total amount of items expected for the search.</returns>
        int GetItemsTotalAmount(CacheToken cacheToken);

        /// <summary>
        /// Fixes the total amount of items expected for this search state, if necessary.
        /// </summary>
        /// <param name="cacheToken">Token that identifies the search state.</param>
        void FixTotalAmountByCached(CacheToken cacheToken);

        /// <summary>
        /// Clears all state from the cache.
        /// </summary>
        void ClearCache();
    }
}
