using DevExpress.Xpf.Grid;

namespace Melnotro.BOM.Common.UI.Controls
{
    public static class GridUtils
    {
        /// <summary>
        /// Copies the grid's selection to the clipboard in the given mode (with or without the
        /// column headers); the grid's own copy mode is kept.
        /// </summary>
        public static void CopySelection(DataControlBase grid, ClipboardCopyMode mode)
        {
            var gridMode = grid.ClipboardCopyMode;
            grid.ClipboardCopyMode = mode;
            try
            {
                grid.CopyToClipboard();
            }
            finally
            {
                grid.ClipboardCopyMode = gridMode;
            }
        }
    }
}
