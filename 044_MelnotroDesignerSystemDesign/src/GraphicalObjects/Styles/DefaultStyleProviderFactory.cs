/*
 * Picks the style provider for a drawing item type from the list gathered once from composition,
 * and falls back to a new catch-all provider when none accepts the type; as a shared part, the
 * container keeps one instance and one list.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles;

[Export(typeof(IDefaultStyleProviderFactory))]
[PartCreationPolicy(CreationPolicy.Shared)]
public class DefaultStyleProviderFactory : IDefaultStyleProviderFactory
{
    private readonly List<IDefaultStyleProvider> styleProviders = new();

    [ImportingConstructor]
    public DefaultStyleProviderFactory(
        [Import]
        IComponentCompositionService compositionService)
    {
        var providers = compositionService.ResolveAll<IDefaultStyleProvider>();
        styleProviders.AddRange(providers);
    }

    public IDefaultStyleProvider GetProvider( DrawingDocumentItemType itemType )
    {
        // The first provider in resolution order whose CanApply accepts the type wins. Two
        // providers that accept the same type are not merged.
        var provider = styleProviders.FirstOrDefault(p => p.CanApply(itemType));
        return provider ?? new DefaultStyleProvider();
    }
}
