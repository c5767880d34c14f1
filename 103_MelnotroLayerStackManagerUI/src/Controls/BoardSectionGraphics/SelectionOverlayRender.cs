/*
 * A Canvas sized to its geometry's bounds that draws the geometry filled with the selection
 * background and outlined by a 4-unit pen. With showSelection false, the outline also uses the
 * background brush, so no distinct border shows.
 */
using Melnotro.LayerStackManager.UI.Services;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

public class SelectionOverlayRender : Canvas, ICloneable
{
    public SelectionOverlayRender(OverlayConfig settings, bool showSelection = true) : this(settings.Geometry, showSelection)
    {
    }

    public SelectionOverlayRender(PathGeometry geometry, bool showSelection = true)
    {
        Geometry = geometry;
        Width = geometry.Bounds.Width;
        Height = geometry.Bounds.Height;
        SnapsToDevicePixels = true;
        ShowSelection = showSelection;
    }

    protected PathGeometry Geometry { get; }

    protected bool ShowSelection { get; }

    protected override void OnRender(DrawingContext dc)
    {
        Pen pen = new Pen(ShowSelection ? BoardRenderBrushService.SelectionBrush : BoardRenderBrushService.SelectionBackgroundBrush, 4);

        dc.DrawGeometry(BoardRenderBrushService.SelectionBackgroundBrush, pen, Geometry);

        base.OnRender(dc);
    }

    /// <summary>
    /// The clone is a new, separate Canvas that shares this instance's Geometry object and copies
    /// the ShowSelection flag.
    /// </summary>
    public SelectionOverlayRender Clone()
    {
        return new SelectionOverlayRender(Geometry, ShowSelection);
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
}
