/*
 * Maps search source kinds to the category kinds used for filtering and ordering.
 * ProjectLibraryData maps to DefaultLibrary like ManagedIntLib, yet IsManaged is true only for
 * ManagedIntLib. Every kind without its own case falls into LocalSearchLibraries.
 */
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public static class SearchSourceTypeExtensions
{
    public static bool IsManaged(this SearchSourceType type)
    {
        return type == SearchSourceType.ManagedIntLib;
    }

    public static CategoryType ToCategoryType(this SearchSourceType type)
    {
        switch (type)
        {
            case SearchSourceType.EmbeddedSimulation:
                return CategoryType.EmbeddedSimulation;

            case SearchSourceType.ManagedIntLib:
            case SearchSourceType.ProjectLibraryData:
                return CategoryType.DefaultLibrary;

            default:
                return CategoryType.LocalSearchLibraries;
        }
    }
}
