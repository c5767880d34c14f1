/*
 * Local component info that hides only the integrated-library private parameters, so database
 * names such as "Library Path" or "Table" stay visible; keys ignore case.
 */
using System;
using System.Collections.Generic;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    internal class IntegratedComponentInfo : LocalComponentInfo
    {
        public IntegratedComponentInfo(LibraryRelatedDetails libraryDetails, ILibraryComponentData component)
            : base(libraryDetails, component)
        {
        }

        protected override IDictionary<string, string> GetDisplayedParametersByNameMap(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            var parameterByName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var p in parameters)
            {
                // "Designator" and "Component Type", for example, are left out; any other key is
                // kept, and a repeated key holds its last value.
                if (!PrivatParamsIntegratedLib.Contains(p.Key))
                {
                    parameterByName[p.Key] = p.Value;
                }
            }

            return parameterByName;
        }
    }
}
