/*
 * A Canvas sized to its geometry's bounds that draws the geometry filled with the validation
 * background brush. It is outlined by a 2-unit pen in the critical validation colour, the same
 * outline for every instance.
 */
using Melnotro.LayerStackManager.UI.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

public class ValidationOverlayRender : Canvas
{
    /// <summary>
    /// Only Geometry is read from the settings.
    /// </summary>
    public ValidationOverlayRender(OverlayConfig settings)
        : this(settings.Geometry) { }


    public ValidationOverlayRender(PathGeometry geometry)
    {
        Geometry = geometry;
        Width = geometry.Bounds.Width;
        Height = geometry.Bounds.Height;
        SnapsToDevicePixels = true;
    }

    protected PathGeometry Geometry { get; }

    protected override void OnRender(DrawingContext dc)
    {
        Pen pen = new Pen(BoardRenderBrushService.CriticalValidationBrush, 2);

        dc.DrawGeometry(BoardRenderBrushService.ValidationBackgroundBrush, pen, Geometry);

        base.OnRender(dc);
    }
}
