/*
 * Declares stack-level editing for a stackup document. Each insert, move, update and delete comes
 * with a Can-prefixed bool query that takes its leading arguments.
 */
namespace Melnotro.LayerStackManager.Services;

public interface ILayerStackEditor : IStackupEntityEditor
{
    #region Layer stack editing

    /// <summary>
    /// refStackId is nullable, so an insert can be requested without a reference stack.
    /// InsertDefaultStack also accepts an optional id for the new stack.
    /// </summary>
    bool CanInsertDefaultStack(Guid? refStackId, bool insertBefore);

    ILayerStack InsertDefaultStack(Guid? refStackId, bool insertBefore, Guid? stackId = null);

    bool CanInsertStack(ILayerStackData layerStackData, Guid? refStackId, bool insertBefore);

    ILayerStack InsertStack(ILayerStackData layerStackData, Guid? refStackId, bool insertBefore);

    bool CanMoveStack(Guid stackId, Guid refStackId, bool insertBefore);

    void MoveStack(Guid stackId, Guid refStackId, bool insertBefore);

    bool CanUpdateStack(ILayerStackData layerStackData);

    void UpdateStack(ILayerStackData layerStackData);

    bool CanDeleteStack(Guid stackId);

    void DeleteStack(Guid stackId);

    #endregion Layer stack editing
}
