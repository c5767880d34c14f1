using System.Collections.Generic;
using VaultExplorer.Datalayer.Services;
using VaultExplorer.Datalayer.Services.ItemsCache;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace VaultExplorer.Datalayer.Entities
{
    /// <summary>
    /// Wrapper over search state cache
    /// </summary>
    public interface ISearchServiceStateManager
    {
        /// <summary>
        /// Gets a <see cref="SearchServiceSearchState"/> associated with this search request.
        /// </summary>
        /// <param name="cacheToken">Cache token that identifies the search state.</param>
        /// <returns>Search state associated with the request.</returns>
        SearchServiceSearchState Get(CacheToken cacheToken);

        /// <summary>
        /// Checks whether state for the specified token exists in cache.
        /// </summary>
        /// <param name="cacheToken">Cache token that identifies the search state.</param>
        /// <returns>True if state exists for the token, false otherwise.</returns>
        bool ContainsKey(CacheToken cacheToken);

        /// <summary>
        /// Add state for the specified token.
        /// </summary>
        /// <param name="request">Search request.</param>
        /// <param name="loaded">Loaded revisions.</param>
        /// <param name="totalAmount">Total amount of records expected for this search.</param>
        void Add(VaultSearchRequest request, IList<ItemBase> loaded, int totalAmount);

        /// <summary>
        /// Remove state for the specified token.
        /// </summary>
        /// <param name="cacheToken">Cache token that identifies the search state.</param>
        void Remove(CacheToken cacheToken);

        /// <summary>
        /// Remove all cached search states.
        /// </summary>
        void ClearStates();

        /// <summary>
        /// Gets the total amount of items expected for the specified search request.
        /// </summary>
        /// <param name="cacheToken">Cache token that identifies the search state.</param>
        /// <returns>Total amount of items expected.</returns>
        int GetTotalAmount(CacheToken cacheToken);

        /// <summary>
        /// Gets a dictionary containing parameter types retrieved for the search request.
        /// </summary>
        /// <param name="cacheToken">>Cache token that identifies the search state.</param>
        /// <returns>Parameter types.</returns>
        IDictionary<string, string> GetParameterTypes(CacheToken cacheToken);
    }
}
