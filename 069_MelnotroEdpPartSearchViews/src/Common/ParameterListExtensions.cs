using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    internal static class ParameterListExtensions
    {
        /// <summary>The names of the parameters, in their order.</summary>
        public static IEnumerable<string> Names(this IEnumerable<Parameter> parameters)
        {
            return parameters.Select(parameter => parameter.Name);
        }

        /// <summary>The value (text with its unit) of the first parameter of the name; false when there is none.</summary>
        public static bool TryGetValue(this IEnumerable<Parameter> parameters, string name, out string value)
        {
            var found = parameters?.FirstOrDefault(parameter => parameter.Name == name);
            value = found?.Value;
            return found != null;
        }
    }
}
