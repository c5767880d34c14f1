/*
 * Collects duplicate findings into one dictionary keyed by the searched component. For every
 * search parameter set, each of its components is compared with every other component of the full
 * list, by the unique parameter value, by manufacturer part choices or both, as the flags say.
 * Each match adds one entry through Add. IsSamePart asks the server data provider for manufacturer
 * alias names, and GetParameterValue and Add are shared with the server search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Engine.Interfaces;
using Utils = LibraryMigrator.Contracts.Utils;

namespace LibraryMigrator.Engine.ComponentDuplicates
{
    /// <summary>
    /// Finds, for each component of a library that looks for duplicates, the other components of
    /// the migration (of any library) it duplicates: the same value of the library's unique
    /// parameter, or a manufacturer part choice of the same part number and manufacturer (a
    /// manufacturer's alias names count as the manufacturer).
    /// </summary>
    public class LocalComponentDuplicatesSearchService
    {
        private readonly IServerDataProvider serverDataProvider;

        public LocalComponentDuplicatesSearchService(IServerDataProvider serverDataProvider)
        {
            this.serverDataProvider = serverDataProvider;
        }

        public Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>> Search(List<ComponentDuplicateSearchParams> paramList, List<ServerComponent> libraryComponentList)
        {
            var result = new Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>>();
            foreach (var param in paramList)
            {
                foreach (var component in param.ComponentList)
                {
                    // The component is left out of its own comparison list, so it never duplicates
                    // itself.
                    var others = libraryComponentList.Where(i => i != component).ToList();
                    if (param.IsUseParameter)
                    {
                        var value = GetParameterValue(component, param.ParameterName);
                        // A missing or empty value finds nothing; otherwise every other component
                        // with the same value gives one entry, e.g. two others whose value is 10k
                        // give two entries.
                        foreach (var original in string.IsNullOrEmpty(value) ? new List<ServerComponent>() : others.Where(i => Utils.IsSameText(GetParameterValue(i, param.ParameterName), value)))
                        {
                            Add(result, new ComponentDuplicateInfoByParameter(component, GetId(original), original.Library?.ReadableName, param.ParameterName, value));
                        }
                    }

                    if (param.IsUsePartChoices)
                    {
                        // Each part choice is checked separately, so a component whose two part
                        // choices both match one other component gets two entries for it.
                        foreach (var partChoice in component.PartChoiceLists.ManufacturerPartChoiceList)
                        {
                            foreach (var original in others.Where(i => i.PartChoiceLists.ManufacturerPartChoiceList.Any(j => IsSamePart(j, partChoice))))
                            {
                                Add(result, new ComponentDuplicateInfoByPartChoice(component, GetId(original), original.Library?.ReadableName, partChoice.Name, partChoice.PartNumber));
                            }
                        }
                    }
                }
            }

            return result;
        }

        internal static string GetParameterValue(ServerComponent component, string parameterName)
        {
            // The first parameter whose name matches wins; the result is null when there is none.
            return component.Parameters.FirstOrDefault(i => Utils.IsSameText(i.Name, parameterName))?.Value;
        }

        private static string GetId(ServerComponent component)
        {
            // The reported id of the original is its ID, or its name when the ID is null or empty.
            return string.IsNullOrEmpty(component.ID) ? component.Name : component.ID;
        }

        private bool IsSamePart(PartChoiceInfo first, PartChoiceInfo second)
        {
            if (!Utils.IsSameText(first.PartNumber, second.PartNumber))
            {
                return false;
            }

            // Aliases are looked up in both directions, so it is enough for either manufacturer's
            // alias list to hold the other's name, ignoring case; a null alias list counts as no
            // match.
            return Utils.IsSameText(first.Name, second.Name)
                || (serverDataProvider.GetManufacturerAliasNameList(first.Name)?.Contains(second.Name, StringComparer.OrdinalIgnoreCase) ?? false)
                || (serverDataProvider.GetManufacturerAliasNameList(second.Name)?.Contains(first.Name, StringComparer.OrdinalIgnoreCase) ?? false);
        }

        internal static void Add(Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>> result, ComponentDuplicateInfoBase info)
        {
            // The first finding for a component creates its list, so only components with at least
            // one duplicate appear in the result.
            if (!result.TryGetValue(info.Component, out var list))
            {
                list = new List<ComponentDuplicateInfoBase>();
                result.Add(info.Component, list);
            }
            list.Add(info);
        }
    }
}
