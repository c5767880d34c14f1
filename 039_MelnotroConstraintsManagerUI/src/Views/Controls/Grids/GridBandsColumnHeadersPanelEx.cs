using System.Windows;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    // GridBandsColumnHeadersPanelEx is class for correct resizing width grid when expand columns with type super header
    public class GridBandsColumnHeadersPanelEx : BandsColumnHeadersPanel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            var councellWidthAvailableSize = availableSize;
            var result = base.MeasureOverride(availableSize);
            // Only the width is capped at the offered space. For example, 800 available and 1200
            // wanted returns 800. Height and an infinite width pass through unchanged.
            if (councellWidthAvailableSize.Width < result.Width)
                result.Width = councellWidthAvailableSize.Width;
            return result;
        }
    }
}
