/*
 * Local component info that shows every parsed parameter without filtering, in a map whose keys
 * ignore case.
 */
using System;
using System.Collections.Generic;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    internal class DatabaseComponentInfo : LocalComponentInfo
    {
        public DatabaseComponentInfo(LibraryRelatedDetails libraryDetails, ILibraryComponentData component)
            : base(libraryDetails, component)
        {
        }

        protected override IDictionary<string, string> GetDisplayedParametersByNameMap(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            var parameterByName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var p in parameters)
            {
                // Unlike Add, the indexer lets a repeated key such as "Value" then "VALUE"
                // overwrite the earlier entry instead of throwing, so the last one wins.
                parameterByName[p.Key] = p.Value;
            }

            return parameterByName;
        }
    }
}
