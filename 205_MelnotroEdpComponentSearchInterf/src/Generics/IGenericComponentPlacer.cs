namespace Melnotro.Edp.ComponentSearch.Interfaces.Generics;

/// <summary>
/// Places a generic component into the current document, or starts dragging it there.
/// </summary>
public interface IGenericComponentPlacer
{
    bool IsPlacementPossible();

    Task PlaceAsync(GenericComponentPlacementInfo info);

    Task DragAndDropAsync(GenericComponentPlacementInfo info, IntPtr dragImageHandler);
}
