/*
 * Live stack view whose Layers, ViaSpans and DrillSpans hide the data-level lists of the same
 * names, plus computed layer stack info.
 */
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface ILayerStack : ILayerStackData
    {
        IReadOnlyHashedList<System.Guid, ILayer> Layers { get; }

        IReadOnlyHashedList<System.Guid, IViaSpan> ViaSpans { get; }

        IReadOnlyHashedList<System.Guid, IDrillSpan> DrillSpans { get; }

        ILayerStackInfo LayerStackInfo { get; }
    }
}
