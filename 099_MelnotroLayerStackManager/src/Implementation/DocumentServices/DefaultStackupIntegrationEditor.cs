/*
 * Stands in as the integration editor when nothing else is integrated: it reports no layer
 * dependencies, and its change post-processing, reset and layer-check hooks all do nothing.
 */
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DocumentServices;

public class DefaultStackupIntegrationEditor : IStackupIntegrationEditor
{
    public bool LayerHaveDependencies(LayerId layerId, IStackupDocumentInternal document)
    {
        // With no dependencies reported, no layer is held back by integration rules.
        return false;
    }

    public void LayerEditorPostProcessChanges(IStackupDataTransactionContext transactionContext)
    {
    }

    public void PostProcessDataChanges(IStackupDataTransactionContext transactionContext)
    {
    }

    public void ResetChanges()
    {
    }

    public void BeginLayerCheck(IStackupDocumentInternal document)
    {
    }

    public void EndLayerCheck(IStackupDocumentInternal document)
    {
    }
}
