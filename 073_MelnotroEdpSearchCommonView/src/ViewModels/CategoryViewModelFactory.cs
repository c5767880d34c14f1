/*
 * Turns a CategoryValue tree into a CategoryViewModel tree, giving every node the same event
 * manager so their selection events share one channel. Roots get their icon by converting the
 * UniqueServerId and are flagged as root. Subcategories are built recursively with an icon chosen
 * from resource keys by model source kind. Child creation is a lazy Select that runs when each
 * CategoryViewModel copies its subcategories.
 */
using System.Windows.Media;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Converters;
using Melnotro.Edp.Search.Common.View.Services;

namespace Melnotro.Edp.Search.Common.View.ViewModels;

public sealed class CategoryViewModelFactory
{
    public const string ManagedComponentSubcategoryImageSourceKey = "ManagedComponentSubcategoryImageSourceKey";
    public const string ManagedComponentUncategorizedImageSourceKey = "ManagedComponentSubcategoryImageSourceKey";

    public const string ModelSymbolsImageSourceKey = "SymbolsSearchSourceIcon";
    public const string ModelFootprintImageSourceKey = "FootprintSearchSourceIcon";
    public const string ModelSimulationImageSourceKey = "SimulationSearchSourceIcon";

    public const string ModelHarnessImageSourceKey = "HarnessSearchSourceIcon";

    public const string SimulationDirLibraryIconKey = "LocalLibraryIcon";

    public CategoryViewModel CreateSubCategory(CategoryValue value)
    {
        return new(eventManager, value, GetSubcategoryImage(value),
            value.SubValues.Select(CreateSubCategory));
    }

    public CategoryViewModel CreateRootCategory(CategoryValue value)
    {
        // The root icon comes from the converter applied to the server id text, not from a
        // resource key.
        return new(eventManager, value, converter.Convert(value.UniqueServerId),
            value.SubValues.Select(CreateSubCategory), true);
    }

    public CategoryViewModelFactory(IEventManager eventManager, ITextToIconConverter converter)
    {
        this.eventManager = eventManager;
        this.converter = converter;
    }

    /// <summary>
    /// Maps the model kind to a resource key: simulation Data categories use the library icon,
    /// other simulation ones use the simulation icon. A None kind without UseDefaultImage gets no
    /// image, and kinds not listed also return null.
    /// </summary>
    private ImageSource? GetSubcategoryImage(CategoryValue category)
    {
        string? key;
        switch (category.ModelSourceKind)
        {
            case ModelKind.Footprints:
                key = ModelFootprintImageSourceKey;
                break;

            case ModelKind.Symbols:
                key = ModelSymbolsImageSourceKey;
                break;

            case ModelKind.Simulation:                
                key = category.Type == CategoryType.Data ? SimulationDirLibraryIconKey : ModelSimulationImageSourceKey;
                break;

            case ModelKind.ModelsHarness:
            case ModelKind.HarnessInterface:
                key = ModelHarnessImageSourceKey;
                break;

            case ModelKind.None:
                if (!category.UseDefaultImage)
                    return null;
                key = ((ParameterFilterValue)category).Id is "Uncategorized"
                    ? ManagedComponentSubcategoryImageSourceKey
                    : ManagedComponentSubcategoryImageSourceKey;
                break;

            default:
                return null;
        }

        return converter.GetByResourceDictionaryKey(key);
    }

    private readonly IEventManager eventManager;
    private readonly ITextToIconConverter converter;
}
