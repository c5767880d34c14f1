/*
 * Caches one filters view model per key string for the life of the process. The first request for
 * a key creates the view model with an empty request model, and later requests return the same
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.ComponentSearch.Interfaces;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Filters
{
    public static class ParameterFiltersModelsFactory
    {
        private static readonly Dictionary<string, ComponentSearchParameterFiltersViewModel> existingViewModels = new();

        public static ComponentSearchParameterFiltersViewModel GetFiltersViewModel(string baseModelGuid)
        {
            if (!existingViewModels.ContainsKey(baseModelGuid))
            {
                existingViewModels[baseModelGuid] = new ComponentSearchParameterFiltersViewModel(new SearchRequestParameters());
            }

            return existingViewModels[baseModelGuid];
        }

        /// <summary>
        /// Removes every key that begins with the given text. For "abc", both "abc" and "abc-2" are
        /// removed, but "xabc" is kept.
        /// </summary>
        public static void DisposeFiltersView(string baseModelGuid)
        {
            // Enumerates a snapshot, because removing from the dictionary while enumerating it
            // directly would throw.
            foreach (var pair in existingViewModels.ToArray())
            {
                if (pair.Key.StartsWith(baseModelGuid))
                {
                    existingViewModels.Remove(pair.Key);
                }
            }
        }
    }
}
