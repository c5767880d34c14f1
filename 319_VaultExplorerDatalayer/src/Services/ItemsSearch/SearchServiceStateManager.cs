/*
 * Keeps the results of past searches in memory, one state per CacheToken, so later calls can read
 * back the items, total count and parameter types. Every method except ClearStates calls Validate
 * on the token before using it. Add replaces any earlier state for the same token.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsCache;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    /// <summary>
    /// NonShared makes MEF create a separate instance, with its own dictionary, for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ISearchServiceStateManager))]
    public class SearchServiceStateManager : ISearchServiceStateManager
    {
        private readonly Dictionary<CacheToken, SearchServiceSearchState> componentsStates =
            new Dictionary<CacheToken, SearchServiceSearchState>();

        public bool ContainsKey(CacheToken cacheToken)
        {
            cacheToken.Validate();
            return componentsStates.ContainsKey(cacheToken);
        }

        /// <summary>
        /// Returns null rather than throwing when no state exists for the token.
        /// </summary>
        public SearchServiceSearchState Get(CacheToken cacheToken)
        {
            if (!ContainsKey(cacheToken))
            {
                return null;
            }
            return componentsStates[cacheToken];
        }

        /// <summary>
        /// Builds a fresh state from the request and total, then copies the components into it,
        /// keeping only the first of any that share a GUID. Components [A, B, A2] with A2.GUID ==
        /// A.GUID store A and B. The Any scan makes the copy quadratic in the component count.
        /// </summary>
        public void Add(VaultSearchRequest request, IList<ItemBase> components, int totalAmount)
        {
            ContractsHelper.RequiresNotNullArgument(components, nameof(components));
            ContractsHelper.RequiresNotNullArgument(request, nameof(request));

            CacheToken cacheToken = request.CacheToken;
            cacheToken.Validate();

            // An existing entry is removed first because Dictionary.Add throws on a duplicate key.
            if (componentsStates.ContainsKey(cacheToken))
            {
                componentsStates.Remove(cacheToken);
            }

            var searchState = new SearchServiceSearchState(request, totalAmount);
            componentsStates.Add(cacheToken, searchState);

            foreach (var component in components)
            {
                if (!searchState.Items.Any(c => c.GUID == component.GUID))
                {
                    searchState.Items.Add(component);
                }
            }
        }

        public void Remove(CacheToken cacheToken)
        {
            cacheToken.Validate();
            componentsStates.Remove(cacheToken);
        }

        public void ClearStates()
        {
            componentsStates.Clear();
        }

        /// <summary>
        /// Returns 0 for a token with no stored state.
        /// </summary>
        public int GetTotalAmount(CacheToken cacheToken)
        {
            cacheToken.Validate();

            SearchServiceSearchState searchState;
            if (!componentsStates.TryGetValue(cacheToken, out searchState))
            {
                return 0;
            }
            return searchState.TotalAmount;
        }

        /// <summary>
        /// Returns a copy so callers can change the result without touching the stored state; an
        /// unknown token gives an empty dictionary.
        /// </summary>
        public IDictionary<string, string> GetParameterTypes(CacheToken cacheToken)
        {
            cacheToken.Validate();

            SearchServiceSearchState searchState;
            if (!componentsStates.TryGetValue(cacheToken, out searchState))
            {
                return new Dictionary<string, string>();
            }
            return new Dictionary<string, string>(searchState.ParameterTypes);
        }
    }
}
