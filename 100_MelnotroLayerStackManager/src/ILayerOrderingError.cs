/*
 * One ordering problem: the stack, the layer involved and a description.
 */
using System.Collections.Generic;

namespace Melnotro.LayerStackManager
{
    public interface ILayerOrderingError
    {
        ILayerStack Stack { get; }

        ILayer Layer { get; }

        string Description { get; }
    }
}
