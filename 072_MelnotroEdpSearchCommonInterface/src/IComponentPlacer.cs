namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// Places a component found by a search into the current document, at once or by drag and drop;
/// placement is possible only in the document kinds the placer knows.
/// </summary>
public interface IComponentPlacer<T>

{
    bool IsPlacementPosible();

    Task PlaceAsync(T info);

    Task StartDragAndDropAsync(Task<T> info, DragAndDropDetails dragAndDropDetails);
}
