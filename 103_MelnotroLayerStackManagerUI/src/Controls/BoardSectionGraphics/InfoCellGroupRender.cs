using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

/// <summary>
/// Info cell group renderer
/// </summary>
public class InfoCellGroupRender : Canvas
{
    /// <summary>
    /// Canvas size mirrors this value; GroupSize keeps Width and Height in step with it.
    /// </summary>
    private Size groupSize;

    /// <summary>
    /// Initializes a new instance of the <see cref="InfoCellGroupRender"/> class.
    /// </summary>
    /// <param name="size">Group size</param>
    public InfoCellGroupRender(Size size)
    {
        GroupSize = size;
        SnapsToDevicePixels = true;
    }

    #region

    private Size GroupSize
    {
        get => groupSize;
        set
        {
            groupSize = value;
            Width = value.Width;
            Height = value.Height;
        }
    }

    #endregion

    /// <inheritdoc/>
    protected override void OnRender(DrawingContext dc)
    {
        // Border and background come from the shared InfoCellGroup brushes, so every group is
        // drawn alike; the rectangle covers the whole canvas from the origin.
        var border = new Pen(BoardRenderBrushService.InfoCellGroup.ColumnBorderBrush, Consts.BorderThickness);
        dc.DrawRectangle(BoardRenderBrushService.InfoCellGroup.ColumnBackground, border, new Rect(new Size(Width, Height)));
        base.OnRender(dc);
    }
}
