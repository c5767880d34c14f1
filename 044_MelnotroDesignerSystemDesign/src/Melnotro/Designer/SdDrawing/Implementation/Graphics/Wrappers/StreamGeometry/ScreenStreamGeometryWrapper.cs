/*
 * Records figures into a WPF StreamGeometry through the context opened in the constructor, then
 * draws it on a WPF DrawingContext. The first Draw sets the even-odd fill rule, closes the context
 * and freezes the geometry. Later Draws reuse the same frozen geometry with whatever pen and brush
 * they are given. So every figure must be added before the first Draw. Pens and brushes come from
 * the imported graphic resources service.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;

internal class ScreenStreamGeometryWrapper : StreamGeometryWrapper
{
    private StreamGeometryContext geometryContext;

    /// <summary>
    /// Keeps closing and freezing to a single run on the first Draw.
    /// </summary>
    private bool contextClosed;

    [Import]
    private IGraphicResourcesService graphicResourcesService;

    public System.Windows.Media.DrawingContext DrawingContext
    {
        get;
        private set;
    }

    public System.Windows.Media.StreamGeometry StreamGeometry
    {
        get;
        private set;
    }

    public ScreenStreamGeometryWrapper(System.Windows.Media.DrawingContext drawingContext)
    {
        DrawingContext = drawingContext;
        StreamGeometry = new System.Windows.Media.StreamGeometry();
        this.geometryContext = StreamGeometry.Open();
    }

    public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed)
    {
        this.geometryContext.BeginFigure(startPoint, isFilled, isClosed);
    }

    public override void LineTo(Point point, bool isStroked, bool isSmoothJoin)
    {
        this.geometryContext.LineTo(point, isStroked, isSmoothJoin);
    }

    public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection,
        bool isSmoothJoin)
    {
        // Circular arc with rotation 0. isStroked is always passed as true.
        this.geometryContext.ArcTo(point, new Size(radius, radius), 0.0, isLargeArc, sweepDirection, true,
            isSmoothJoin);
    }

    public override void Draw(LineStyle lineStyle, FillStyle fillStyle)
    {
        if (!contextClosed)
        {
            // The fill rule has to be set before Freeze, because a frozen geometry cannot be
            // changed.
            StreamGeometry.FillRule = FillRule.EvenOdd;
            this.geometryContext.Close();
            StreamGeometry.Freeze();
            contextClosed = true;
        }

        Pen wpfPen = lineStyle == null ? null : graphicResourcesService.GetPen(lineStyle);
        // Any given fill style becomes a brush. Which figures actually fill is decided by the
        // isFilled flag that each figure passed to BeginFigure.
        Brush wpfBrush = fillStyle == null ? null : graphicResourcesService.GetBrush(fillStyle);
        DrawingContext.DrawGeometry(wpfBrush, wpfPen, StreamGeometry);
    }

    /// <summary>
    /// Two counterclockwise half arcs, from the rightmost point to the leftmost and back again.
    /// Example: centre (10,10) with radius (5,3) starts at (15,10), passes through (5,10) and ends
    /// at (15,10).
    /// </summary>
    public override void AddEllipse(Point center, Size radius, bool isFilled)
    {
        this.geometryContext.BeginFigure(new Point(center.X + radius.Width, center.Y), isFilled, false);
        this.geometryContext.ArcTo(new Point(center.X - radius.Width, center.Y), radius, 0.0, true,
            SweepDirection.Counterclockwise, true, false);
        this.geometryContext.ArcTo(new Point(center.X + radius.Width, center.Y), radius, 0.0, true,
            SweepDirection.Counterclockwise, true, false);
    }
}
