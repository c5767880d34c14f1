/*
 * Turns harness parameters into parameter adapters for one owner object, one adapter per name,
 * with names compared ignoring case. Callers can pass names to leave out. Each adapter gets a new
 * Guid, so ids differ on every build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Har.Core.UDM.Adapters;

namespace Melnotro.Har.Core.UDM.AdaptersUtils
{
    internal class ParameterAdaptersBuilder
    {
        public static List<ParameterAdapterBase> Build(IEnumerable<HarnessParameter> parameters, DMObjectAdapter ownerObject)
        {
            // The set starts empty, so no name is ignored.
            return Build(parameters, ownerObject, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
        }

        public static List<ParameterAdapterBase> Build(IEnumerable<HarnessParameter> parameters, DMObjectAdapter ownerObject,
            IEnumerable<string> ignoredParameterNames)
        {
            return Build(parameters, ownerObject, new HashSet<string>(ignoredParameterNames, StringComparer.OrdinalIgnoreCase));
        }

        private static List<ParameterAdapterBase> Build(IEnumerable<HarnessParameter> parameters, DMObjectAdapter ownerObject,
            ISet<string> doneParameterNames)
        {
            var parameterAdapters = new List<ParameterAdapterBase>();

            // Sorting by name and then value before removing duplicates means that for a repeated
            // name, the value that sorts first alphanumerically is the one kept.
            foreach (var parameter in parameters.OrderBy(x => x.Name, AlphaNumericComparatorFast.Instance).ThenBy(x => x.Value, AlphaNumericComparatorFast.Instance))
            {
                // Add returns false for a name already taken or listed as ignored, because ignored
                // names are loaded into the same set.
                if (doneParameterNames.Add(parameter.Name))
                {
                    parameterAdapters.Add(new ParameterAdapter(Guid.NewGuid(), ownerObject, parameter));
                }
            }

            // The final order comes from the adapters' default comparer, not from the alphanumeric
            // sort above.
            parameterAdapters.Sort();
            return parameterAdapters;
        }
    }
}
