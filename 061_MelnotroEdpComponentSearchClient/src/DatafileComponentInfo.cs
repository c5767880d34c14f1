/*
 * Local component info that hides both private parameter sets, the integrated-library names and
 * the database-library names, before display, and keys the rest ignoring case.
 */
using System;
using System.Collections.Generic;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    internal class DatafileComponentInfo : LocalComponentInfo
    {
        public DatafileComponentInfo(LibraryRelatedDetails libraryDetails, ILibraryComponentData component)
            : base(libraryDetails, component)
        {
        }

        protected override IDictionary<string, string> GetDisplayedParametersByNameMap(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            var parameterByName = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var p in parameters)
            {
                // Both sets compare ignoring case, so "designator" and "Footprint Path" are both
                // dropped; a repeated key keeps its last value.
                if (!PrivatParamsIntegratedLib.Contains(p.Key) && !PrivatParamsDatabaseLib.Contains(p.Key))
                {
                    parameterByName[p.Key] = p.Value;
                }
            }

            return parameterByName;
        }
    }
}
