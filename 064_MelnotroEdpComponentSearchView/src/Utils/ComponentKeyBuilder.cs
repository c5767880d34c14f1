/*
 * Builds a string key that identifies a component within a search source, as extension methods on
 * IComponentInfo. The key depends on the source type: manufacturer-part and non-local sources use
 * the component Guid. Local library sources read values from the component's displayed parameters,
 * using the source's key fields.
 */
using System.Linq;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    public static class ComponentKeyBuilder
    {
        private const string DbFieldsDelimiter = "//";

        public static string BuildComponentUniqueKey(this IComponentInfo component, ISearchSource searchSource)
        {
            if (searchSource.Type == SearchSourceType.ManufacturerPart)
            {
                return component.Guid;
            }

            if (searchSource is ILocalLibrarySearchSource localLibrarySearchSource)
            {
                var key = string.Empty;
                if (searchSource.Type == SearchSourceType.DatabaseLibrary)
                {
                    // Each key field value is appended followed by "//". For example, fields with
                    // values "10k" and "R1" give "10k//R1//". A missing parameter yields null,
                    // which interpolates as empty, giving "//R1//".
                    localLibrarySearchSource.KeyFields.ForEach(f => key += $"{component.GetParameterValue(f)}{DbFieldsDelimiter}");
                    return key;
                }
                
                // Non-database local libraries use only the first key field, or "Design Item ID"
                // when there are none. The result is null if the component lacks that parameter.
                return component.GetParameterValue(localLibrarySearchSource.KeyFields.Any() ? localLibrarySearchSource.KeyFields.First() : "Design Item ID");          
            }

            return component.Guid;
        }

        public static bool HasLocalLibraryKeyFields(ISearchSource searchSource)
        {
            return searchSource is ILocalLibrarySearchSource localLibrarySearchSource && localLibrarySearchSource.KeyFields.Any();
        }

        private static string GetParameterValue(this IComponentInfo component, string parameterName)
        {
            // Returns null, not an exception, when the parameter name is absent from
            // DisplayedParametersValuesByName.
            return component.DisplayedParametersValuesByName.ContainsKey(parameterName)
                ? component.DisplayedParametersValuesByName[parameterName]
                : null;
        }
    }
}
