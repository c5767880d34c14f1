/*
 * Builds a side-by-side comparison of two parameter lists. Merge creates one row per distinct name
 * and flags the rows whose two values differ. The constructor then sorts the rows. IsExpanded
 * starts as true, and changing it also raises a change for VisibleParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    public class ParametersCompareViewModel : ParametersViewModelBase<ComparedParameterViewModel>
    {
        private bool isExpanded = true;

        public ParametersCompareViewModel(IList<ParameterViewModel> parameters1, IList<ParameterViewModel> parameters2)
        {
            // Because the sort is descending, highlighted rows (true) come before matching ones.
            // Next come rows with a larger icon URL, then names from Z to A, ignoring case.
            Parameters = Merge(parameters1, parameters2)
                .OrderByDescending(param => param.IsHighlighted)
                .ThenByDescending(param => param.ExternalDataProviderIconUrl)
                .ThenByDescending(param => param.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        public override bool IsExpanded
        {
            get => isExpanded;
            set => SetAndNotifyChangedProperties(ref isExpanded, value, nameof(IsExpanded), nameof(VisibleParameters));
        }

        private List<ComparedParameterViewModel> Merge(IList<ParameterViewModel> parameters1, IList<ParameterViewModel> parameters2)
        {
            var result = new List<ComparedParameterViewModel>();
            // Distinct and the == lookups are ordinal and case-sensitive, so "Tol" and "tol"
            // become separate rows. With duplicates, the first match on each side wins. The
            // external flag and the icon come only from the first list.
            foreach (string name in parameters1.Select(param => param.Name).Concat(parameters2.Select(param => param.Name)).Distinct())
            {
                var comparedParameter = new ComparedParameterViewModel
                {
                    Name = name,
                    IsExternal = parameters1.FirstOrDefault(p1 => p1.Name == name)?.IsExternal ?? false,
                    ExternalDataProviderIconUrl = parameters1.FirstOrDefault(p1 => p1.Name == name)?.ExternalDataProviderIconUrl,
                    Value1 = parameters1.FirstOrDefault(p1 => p1.Name == name)?.Value ?? string.Empty,
                    Value2 = parameters2.FirstOrDefault(p2 => p2.Name == name)?.Value ?? string.Empty,
                };
                // A name missing on one side gets an empty string there. For example, "10k"
                // against a missing value gives "10k" != "", so the row is highlighted.
                comparedParameter.IsHighlighted = comparedParameter.Value1 != comparedParameter.Value2;
                result.Add(comparedParameter);
            }
            return result;
        }
    }
}
