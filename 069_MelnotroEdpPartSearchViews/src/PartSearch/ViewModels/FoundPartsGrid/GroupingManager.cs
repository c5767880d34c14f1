/*
 * Sorts parameter names into named groups by following a source grouping, and places every name
 * not claimed by it in a fallback group. Inputs can be one part, a parameter list (with an empty
 * source grouping, so everything lands in the fallback group) or the union of many found parts'
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.MostRelevantParametersProvider;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid
{
    static class GroupingManager
    {
        private const string GroupNameOther = "Other";
        private const string GroupNameParameters = "Parameters";

        public static ParameterGrouping CreateFromPart(ManufacturerPart part, ParameterGrouping sourceGrouping)
        {
            // A part without parameters gets an empty grouping.
            if (part.Parameters == null)
                return ParameterGrouping.CreateEmpty();
            return CreateGrouping(part.Parameters.Names(), sourceGrouping, GroupNameOther);
        }

        public static ParameterGrouping CreateFromPartParameters(
            IList<Parameter> partParameters, string groupName = GroupNameParameters)
        {
            return partParameters == null
                ? ParameterGrouping.CreateEmpty()
                : CreateGrouping(partParameters.Names(), ParameterGrouping.CreateEmpty(), groupName);
        }

        public static ParameterGrouping CreateFromManyParts(
            IEnumerable<FoundPartViewModel> parts, ParameterGrouping sourceGrouping)
        {
            // Parts with null parameters are skipped, and names are deduplicated ignoring case.
            // Matching against the source grouping in CreateGrouping is still case-sensitive.
            var allFieldNames = parts.Select(part => part.Data.Parameters?.Names())
                .Where(item => item != null)
                .SelectMany(item => item)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (allFieldNames.Count == 0)
                return ParameterGrouping.CreateEmpty();

            return CreateGrouping(allFieldNames, sourceGrouping, GroupNameOther);
        }

        /// <summary>
        /// Example: names {A,B,C} with source {"Most Relevant":[B,X]} give {"Most Relevant":[B],
        /// fallback:[A,C]}; X is absent from the names and is ignored. A name listed in two source
        /// groups lands only in the first group enumerated, because it is removed from
        /// unknownFields. Source groups with no matches are left out.
        /// </summary>
        private static ParameterGrouping CreateGrouping(
            IEnumerable<string> parameterNames, ParameterGrouping sourceGrouping,
            string defaultParametersGroupName = GroupNameOther)
        {
            var unknownFields = new HashSet<string>(parameterNames);
            var groups = new Dictionary<string, IList<string>>();
            foreach (var pair in sourceGrouping.Groups)
            {
                var groupName = pair.Key;
                foreach (var fieldName in pair.Value)
                {
                    if (!unknownFields.Contains(fieldName))
                        continue; //in most relevant but not in part - ignore it
                    if (!groups.ContainsKey(groupName))
                        groups[groupName] = new List<string>();
                    groups[groupName].Add(fieldName);
                    unknownFields.Remove(fieldName);
                }
            }
            if (unknownFields.Count > 0)
                groups.Add(defaultParametersGroupName, unknownFields.ToList());
            return new ParameterGrouping {Groups = groups};
        }
    }
}
