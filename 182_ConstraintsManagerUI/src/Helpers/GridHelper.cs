/*
 * Tells data cells apart from grid headers and cells lacking a row or column.
 */
namespace ConstraintsManager.UI.Helpers
{
    using FastWpfGrid;

    public static class GridHelper
    {
        public static bool IsDataCell(this IFastGridCellAddress cell)
            => !cell.IsGridHeader && cell.Row != null && cell.Column != null;
    }
}
