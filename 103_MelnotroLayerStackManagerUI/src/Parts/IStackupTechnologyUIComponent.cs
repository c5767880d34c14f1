using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels;

namespace Melnotro.LayerStackManager.UI.Parts
{
    /// <summary>
    /// The UI half of a stackup technology: the layout of a document's views and, where the
    /// technology has its own, the brushes of its layers (null: the layer stack manager's).
    /// </summary>
    public interface IStackupTechnologyUIComponent : IComponent
    {
        IViewLayoutService CreateViewLayoutService(IDocumentViewModel documentViewModel);

        ILayerBrushResourceKeyProvider GetLayerBrushResourceKeyProvider();
    }
}
