/*
 * Bundles the bookmark manager, property command service and document context into one value, so
 * ModuleEntryDrawingObjectAdapter can hand them together to the mated-parts grouping. All three
 * properties are read-only and are set only by the constructor.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;

public struct MatedPartsAdapterParams
{
    public MatedPartsAdapterParams(BookmarkManager<Component> bookmarkManager,
        IPropertyCommandService propertyCommandService, IDocumentContext documentContext)
    {
        BookmarkManager = bookmarkManager;
        PropertyCommandService = propertyCommandService;
        DocumentContext = documentContext;
    }

    public BookmarkManager<Component> BookmarkManager { get; }

    public IPropertyCommandService PropertyCommandService { get; }

    public IDocumentContext DocumentContext { get; }
}
