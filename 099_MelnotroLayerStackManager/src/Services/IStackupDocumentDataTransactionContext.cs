using Melnotro.LayerStackManager.Implementation.DataSource;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// A committed transaction of the document data: what changed beside the stackup.
/// </summary>
public interface IStackupDocumentDataTransactionContext : IStackupDataTransactionContext
{
    DocumentDataContext DocumentDataContext { get; }

    bool IsFeatureSetChanged { get; }

    bool IsTypeExtensionsChanged { get; }

    bool IsUndoRedo { get; }
}
