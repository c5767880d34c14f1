/*
 * Lists what PCB synchronization needs from a stackup: merged document data, a layer-name change
 * check, the layer spans of used vias, and a flag for modified PCB state.
 */
using System.Collections.Generic;
using Melnotro.LayerStackManager.UI.Layers;
using Melnotro.LayerStackManager.UI.Services;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    #region PcbIntegrationService

    internal interface IPcbLsmSynchronizationDataProvider
    {
        IStackupDocumentData MergeChanges(IStackupDocument stackupDocument);
        bool IsPcbLayerNamesModified(IStackupDocument stackupDocument);
        IEnumerable<ILayerSpanData> GetUsedViasFromDocument(ILayerStack layerStack);
        bool IsPcbStateModified { get; }
    }

    #endregion
}
