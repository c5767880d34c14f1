using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.Component;

namespace Melnotro.LayerStackManager.UI.Services
{
    /// <summary>The layer stack manager's UI component: the component it shows and its layer brushes.</summary>
    public interface ILayerStackManagerUIComponent : IComponent
    {
        ILayerStackManagerComponent LayerStackManagerComponent { get; }

        ILayerBrushResourceKeyProvider GetLayerBrushResourceKeyProvider();
    }
}
