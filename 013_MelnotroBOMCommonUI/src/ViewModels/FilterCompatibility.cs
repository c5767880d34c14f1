using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Common.UI.Utils;
using DevExpress.Data.Filtering;

namespace Melnotro.BOM.Common.UI.ViewModels
{
    public static class FilterCompatibility
    {
        public enum FilterState
        {
            Ok,
            Discarded
        }

        /// <summary>
        /// Checks every view mode that has a saved filter and writes the repaired or emptied string
        /// back into options, so a failed filter is replaced in place rather than kept.
        /// </summary>
        public static FilterState EnsureFiltersAreValid(IBomSet options, out string[] failReasons)
        {
            var failedReasonsList = new List<string>();
            foreach (ActiveBomViewMode emun in Enum.GetValues(typeof(ActiveBomViewMode)))
            {
                if (options.FilterStrings.TryGetValue(emun, out var filter))
                {
                    if (!TryMakeValid(filter, out var validFilter, out var failReason))
                    {
                        failedReasonsList.Add(failReason);
                        validFilter = string.Empty;
                    }
                    // Written back even on failure; a failed filter is then stored as an empty string.
                    options.FilterStrings[emun] = validFilter;
                }
            }

            failReasons = failedReasonsList.ToArray();

            // Discarded means at least one view mode's filter failed; failReasons has one entry
            // per failure.
            return failedReasonsList.Count > 0 ? FilterState.Discarded : FilterState.Ok;
        }

        public static bool TryMakeValid(string filterString, out string validFilter, out string failReason)
        {
            failReason = null;
            // Legacy rewriting runs first so a filter that only differs by the old parameter
            // syntax passes the strict check below.
            validFilter = AdaptLegacyFormat(filterString);
            if (string.IsNullOrWhiteSpace(validFilter))
            {
                return true;
            }

            try
            {
                // Only used to see whether the stricter BOM converter accepts the string; the
                // result is discarded.
                DevExConvertFilter.FromStringToCriteria(validFilter);

                return true;
            }
            catch (Exception)
            {
                // Filter string must be composed using older version of the software. So we've got something different that we expect in current version.
                // Here we try to update this filter string to match latest version notation.
                failReason = $"Most likely the filter was composed in a previous version of the software and is not supported in current one.";
                
                // The grid's own parser is more lenient than the BOM converter, so a string it
                // accepts can often be re-emitted in the current notation.
                var criteria = CriteriaOperator.TryParse(validFilter);
                if (criteria == null)
                {
                    // It wasn't even valid string
                    return false;
                }
                else
                {
                    // Custom functions are not rewritten here; they are reported as failures.
                    if (criteria is FunctionOperator functionOperator && functionOperator.OperatorType == FunctionOperatorType.Custom)
                    {
                        // This is something that can't be unexpectedly changed
                        return false;
                    }
                    
                    // This is something like Name = "Hello" (without []) which wasn't allowed, but can be made valid
                    try
                    {
                        // Round-tripping through criteria re-emits the filter in the converter's
                        // notation, e.g. a bare property name gains brackets.
                        validFilter = DevExConvertFilter.FromCriteriaToString(criteria);
                        failReason = null;
                        return true;
                    }
                    catch (Exception e)
                    {
                        // Cant do any more
                        failReason = $"{failReason}\n{e.Message}";
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Lighter check than TryMakeValid: only the grid parser is consulted, so a string can pass
        /// here yet fail FromStringToCriteria.
        /// </summary>
        public static bool IsValidFilter(string filterString)
        {
            if (string.IsNullOrEmpty(filterString))
            {
                return true;
            }
            
            var criteria = CriteriaOperator.TryParse(filterString);
            if (criteria == null)
            {
                // It wasn't even valid string
                return false;
            }
            
            if (criteria is FunctionOperator functionOperator && functionOperator.OperatorType == FunctionOperatorType.Custom)
            {
                // This is something that can't be unexpectedly changed
                return false;
            }

            return true;
        }
        /// <summary>
        /// Replaces each RowData.Row.BomItem.Parameters[x] with its inner x, dropping one trailing
        /// backslash if present. Example: RowData.Row.BomItem.Parameters[Width\] becomes Width.
        /// </summary>
        private static string AdaptLegacyFormat(string filterString)
        {
            // Some filter strings available in earlier versions of software included trailing slash at the end.
            // But this is not supported by lexer now.
            // We can simply trim them to be compatible.
            
            const string regex = @"RowData.Row.BomItem.Parameters\[(.*?)\]";

            // The lazy group stops at the first closing bracket, so a parameter name containing ]
            // is cut short.
            var matches = Regex.Matches(filterString, regex);
            string result = filterString;
            for (int i = 0; i < matches.Count; i++)
            {
                string accessedParameter = matches[i].Groups[1].Value.TrimEnd("\\");
                // Replace affects every occurrence of the matched text, so repeated identical
                // matches are already handled by the first pass.
                result = result.Replace(matches[i].Value, accessedParameter);
            }

            return result;
        }

        /// <summary>
        /// Removes the suffix once only; null input or suffix returns the input unchanged.
        /// </summary>
        private static string TrimEnd(this string input, string suffixToRemove)
        {
            if (input != null && suffixToRemove != null && input.EndsWith(suffixToRemove))
            {
                return input.Substring(0, input.Length - suffixToRemove.Length);
            }

            return input;
        }
    }
}
