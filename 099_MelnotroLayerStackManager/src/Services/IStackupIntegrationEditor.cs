
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// Keeps the hosting program's objects (a board's layers, primitives) in step with the stackup
/// document: layer dependency checks and the post-processing of committed changes.
/// </summary>
public interface IStackupIntegrationEditor
{
    bool LayerHaveDependencies(LayerId layerId, IStackupDocumentInternal document);

    void LayerEditorPostProcessChanges(IStackupDataTransactionContext transactionContext);

    void PostProcessDataChanges(IStackupDataTransactionContext transactionContext);

    void ResetChanges();

    void BeginLayerCheck(IStackupDocumentInternal document);

    void EndLayerCheck(IStackupDocumentInternal document);
}
