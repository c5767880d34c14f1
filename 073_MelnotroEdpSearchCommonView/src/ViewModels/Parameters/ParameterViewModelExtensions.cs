/*
 * Picks the external parameters, sorts them by name ignoring case, and materializes the result so
 * that later enumeration doesn't rerun the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    public static class ParameterViewModelExtensions
    {
        /// <summary>The external (extra data) parameters among them, by name.</summary>
        public static IEnumerable<ParameterViewModel> GetSortedExtraParameters(this IEnumerable<ParameterViewModel> parameters) =>
            parameters.Where(parameter => parameter.IsExternal).OrderBy(parameter => parameter.Name, StringComparer.OrdinalIgnoreCase).ToList();
    }
}
