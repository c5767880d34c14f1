namespace Melnotro.Edp.ComponentSearch.View.Utils.HelperObjects;

/// <summary>
/// A selected row of the results grid, to select again after a reload: the component's unique key
/// and its index in the grid's items (-1 when not there).
/// </summary>
public class GridItemSelectionInfo
{
    public GridItemSelectionInfo(string itemId, int indexInGrid)
    {
        ItemId = itemId;
        IndexInGrid = indexInGrid;
    }

    public string ItemId { get; }

    public int IndexInGrid { get; }
}
