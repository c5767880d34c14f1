
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// An editor as the layer stack manager itself sees it: the document with its internal services,
/// and the hook that runs after each committed transaction of the document.
/// </summary>
public interface IStackupEntityEditorInternal : IStackupEntityEditor
{
    new IStackupDocumentInternal Document { get; }

    void PostProcessDataChanges(IStackupDataTransactionContext transactionContext);
}
