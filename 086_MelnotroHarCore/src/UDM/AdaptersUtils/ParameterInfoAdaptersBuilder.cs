/*
 * Builds one ParameterInfoAdapter per distinct parameter name found in the collector's map,
 * ignoring case. It follows the same ordering and duplicate rules as ParameterAdaptersBuilder but
 * has no ignore list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.Utils;

namespace Melnotro.Har.Core.UDM.AdaptersUtils
{
    internal class ParameterInfoAdaptersBuilder
    {
        public static List<ParameterAdapterBase> Build(HarnessParametersCollector parametersCollector, DMObjectAdapter ownerObject)
        {
            var adapters = new List<ParameterAdapterBase>();
            var adapterNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // For repeated names, the entry whose value sorts first alphanumerically wins.
            foreach (var parameterInfo in parametersCollector.Map.Values.OrderBy(x => x.Name, AlphaNumericComparatorFast.Instance).ThenBy(x => x.Value, AlphaNumericComparatorFast.Instance))
            {
                if (adapterNames.Add(parameterInfo.Name))
                {
                    adapters.Add(new ParameterInfoAdapter(Guid.NewGuid(), ownerObject, parameterInfo));
                }
            }

            // The result is reordered by the adapters' default comparer.
            adapters.Sort();
            return adapters;
        }
    }
}
