using Melnotro.Infrastructure.Data;
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// What a transaction of a document gives the code that edits or post-processes it: the document,
/// its data model and stackup, and the changes made so far.
/// </summary>
public interface IStackupDataTransactionContext
{
    IStackupDocumentInternal Document { get; }

    StackupDataModel StackupDataModel { get; }

    IStackup Stackup { get; }

    ObjectStateTracker TransactionStateTracker { get; }

    /// <summary>What the outermost scope of the transaction was opened with (an <c>UpdateDocumentSource</c> ...).</summary>
    object TransactionScopeContext { get; }

    /// <summary>The settings the editors of the transaction follow; one instance for the whole transaction.</summary>
    EditorSettings EditorSettings { get; }
}
