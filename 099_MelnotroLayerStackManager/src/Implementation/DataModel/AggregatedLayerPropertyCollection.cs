using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// The property values of a layer as it is read (its <see cref="ILayer.Properties"/>): brought in
/// line with the layer's own values by <see cref="Update"/>, which the data model calls after it
/// changed them.
/// </summary>
internal class AggregatedLayerPropertyCollection
{
    public AggregatedLayerPropertyCollection(Layer layer)
    {
        Layer = layer;
    }

    public Layer Layer { get; }

    public ObservableDictionary<string, object?> DefaultProperties { get; } = new();

    public void Update()
    {
        DefaultProperties.SynchronizeWith(Layer.Properties.ToDictionary(kv => kv.Key, kv => (object?)kv.Value));
    }
}
