/*
 * Observable string-keyed dictionary of a layer's raw properties that keeps a reference to its
 * owning Layer.
 */
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

internal class LayerPropertyCollection : ObservableDictionary<string, object>
{
    public LayerPropertyCollection(Layer layer)
    {
        this.Layer = layer;
    }

    public Layer Layer { get; }
}
