/*
 * Caches filter collections per component type. The indexer fetches the filters for a type from
 * GenericComponentsServiceEntry on first use. It fetches again whenever the stored collection is
 * null or empty. A missing service or a null answer is stored as an empty list, so such a type is
 * re-queried on every access.
 */
namespace Melnotro.Sch.DataModel.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using GenericComponents.Contracts;
    using GenericComponents.Contracts.Filters;

    public class GenericComponentParametersProvider
    {
        private Dictionary<string, IReadOnlyCollection<IGenericTypedFilter>> loadedParameters;

        public IReadOnlyCollection<IGenericTypedFilter> this[string key]
        {
            get
            {
                if (!loadedParameters.ContainsKey(key) || loadedParameters[key] == null
                                                       || !loadedParameters[key].Any())
                {
                    LoadParametersForType(key);
                }

                return loadedParameters[key];
            }
        }

        public GenericComponentParametersProvider()
        {
            loadedParameters = new Dictionary<string, IReadOnlyCollection<IGenericTypedFilter>>();
        }

        private async void LoadParametersForType(string type)
        {
            // InitParametersFromServer awaits an already completed task, so this assignment runs
            // before LoadParametersForType returns. The indexer's next line therefore finds the
            // entry.
            loadedParameters[type] = await InitParametersFromServer(type);
        }

        private async Task<IReadOnlyCollection<IGenericTypedFilter>> InitParametersFromServer(string componentType)
        {
            var result = GenericComponentsServiceEntry.Instance?.GetFilters(componentType);

            return await Task.FromResult(result ?? new List<IGenericTypedFilter>());
        }
    }
}
