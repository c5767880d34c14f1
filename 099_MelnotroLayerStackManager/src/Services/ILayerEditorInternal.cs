using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The layer editor with its internal members (see <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface ILayerEditorInternal : ILayerEditor, IStackupEntityEditorInternal
{
    /// <summary>Deletes the layer within an editor scope the caller holds; false when it could not.</summary>
    bool DeleteLayerOperation(StackupDataModel stackupDataModel, LayerId layerId, bool ignoreShared, bool validation = false);
}
