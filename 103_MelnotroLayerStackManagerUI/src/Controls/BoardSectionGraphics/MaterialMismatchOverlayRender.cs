/*
 * Draws a validation-coloured marker over a path geometry on a Canvas sized to the geometry's
 * bounds. The critical flag picks the colours and the number of badges: critical draws one badge
 * at the left point, and non-critical draws that one plus a second badge Width further right.
 * ShowBorder adds the geometry filled with the selection background and outlined by a 2-unit pen.
 * ShowIcons adds the badges, each a 14 by 14 square holding a thin bar with a small dot below it.
 */
using Melnotro.LayerStackManager.UI.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

public class MaterialMismatchOverlayRender : Canvas
{
    /// <summary>
    /// Only the settings' Geometry is used. Their Left and Top are not read here.
    /// </summary>
    public MaterialMismatchOverlayRender(OverlayConfig settings, bool isCritical, bool showIcons, bool showBorder)
        : this(settings.Geometry, isCritical, showIcons, showBorder) { }


    public MaterialMismatchOverlayRender(PathGeometry geometry, bool isCritical, bool showIcons, bool showBorder)
    {
        Width = geometry.Bounds.Width;
        Height = geometry.Bounds.Height;

        Geometry = geometry;
        IsCritical = isCritical;
        ShowBorder = showBorder;
        ShowIcons = showIcons;
        SnapsToDevicePixels = true;
    }

    private bool IsCritical { get; }

    private bool ShowIcons { get; }

    private bool ShowBorder { get; }

    protected PathGeometry Geometry { get; }

    protected override void OnRender(DrawingContext dc)
    {
        if (IsCritical)
        {
            // The rectangles below use pens of thickness 0, so only their fills show. This 2-unit
            // pen outlines the geometry.
            Pen pen = new Pen(BoardRenderBrushService.CriticalValidationBrush, 2);
            if (ShowBorder)
            {
                dc.DrawGeometry(BoardRenderBrushService.SelectionBackgroundBrush, pen, Geometry);
            }
            
            if (ShowIcons)
            {
                // The badge is centred on x = left. Its square runs from left - 7 to left + 7 and
                // starts 3 units above the canvas top. The bar sits at x left - 1, and the dot
                // sits below the bar at y 7.
                double left = GetTopLeftPoint();

                //indicating background

                dc.DrawRectangle(BoardRenderBrushService.CriticalValidationBrush, 
                                 new (BoardRenderBrushService.CriticalValidationBrush, 0), 
                                 new Rect(new Point(-7 + left, -3), new Size(14, 14)));

                //indicating icon

                dc.DrawRectangle(BoardRenderBrushService.ValidationIconBrush,
                                new(BoardRenderBrushService.ValidationIconBrush, 0),
                                new Rect(new Point(-1 + left, -1), new Size(1.75, 7.125)));
                dc.DrawRectangle(BoardRenderBrushService.ValidationIconBrush,
                                new(BoardRenderBrushService.ValidationIconBrush, 0),
                                new Rect(new Point(-1 + left, 7), new Size(1.75, 1.75)));
            }

        }
        else
        {
            Pen pen = new Pen(BoardRenderBrushService.NonCriticalValidationСontourBrush, 2);

            if (ShowBorder)
            {
                dc.DrawGeometry(BoardRenderBrushService.SelectionBackgroundBrush, pen, Geometry);
            }

            if (ShowIcons)
            {
                // The right badge sits Width further along. With left 10 and Width 50, the left
                // square spans x 3 to 17 and the right one spans x 53 to 67.
                double left = GetTopLeftPoint();

                //indicating background left

                dc.DrawRectangle(BoardRenderBrushService.NonCriticalValidationBrush,
                                 new(BoardRenderBrushService.NonCriticalValidationBrush, 0),
                                 new Rect(new Point(-7 + left, -3), new Size(14, 14)));

                //indicating icon left

                dc.DrawRectangle(BoardRenderBrushService.ValidationIconBrush,
                                new(BoardRenderBrushService.ValidationIconBrush, 0),
                                new Rect(new Point(-1 + left, -1), new Size(1.75, 7.125)));
                dc.DrawRectangle(BoardRenderBrushService.ValidationIconBrush,
                                new(BoardRenderBrushService.ValidationIconBrush, 0),
                                new Rect(new Point(-1 + left, 7), new Size(1.75, 1.75)));

                //indicating background right

                dc.DrawRectangle(BoardRenderBrushService.NonCriticalValidationBrush,
                                 new(BoardRenderBrushService.NonCriticalValidationBrush, 0),
                                 new Rect(new Point(Width + left - 7, -3), new Size(14, 14)));

                //indicating icon right

                dc.DrawRectangle(BoardRenderBrushService.ValidationIconBrush,
                                new(BoardRenderBrushService.ValidationIconBrush, 0),
                                new Rect(new Point(Width + left - 1, -1), new Size(1.75, 7.125)));
                dc.DrawRectangle(BoardRenderBrushService.ValidationIconBrush,
                                new(BoardRenderBrushService.ValidationIconBrush, 0),
                                new Rect(new Point(Width + left - 1, 7), new Size(1.75, 1.75)));

            }
        }

        base.OnRender(dc);
    }

    /// <summary>
    /// Takes figures and segments in order and returns the X of the first point of the first
    /// non-empty PolyLineSegment. A figure's StartPoint is not considered. When no such segment
    /// exists, the left edge of the geometry's bounds is used instead.
    /// </summary>
    private double GetTopLeftPoint()
    {
        foreach (PathFigure figure in Geometry.Figures)
        {
            foreach (PathSegment segment in figure.Segments)
            {
                if (segment is PolyLineSegment polyLine && polyLine.Points.Count > 0)
                {
                    var topLeft = polyLine.Points[0];
                    return topLeft.X;
                }
            }
        }
        return Geometry.Bounds.Left;
    }
}
