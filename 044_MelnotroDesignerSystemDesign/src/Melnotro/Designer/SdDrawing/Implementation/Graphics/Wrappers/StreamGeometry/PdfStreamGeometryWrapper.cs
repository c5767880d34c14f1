/*
 * Builds a PdfSharp XGraphicsPath from figure calls and draws it on an XGraphics. Each incoming
 * point and radius is converted from points to PDF units by the imported measurement service. The
 * last converted point is kept because the path's line and arc calls need both ends of each
 * segment. The flags from the latest BeginFigure decide, at Draw time, whether the current figure
 * is closed and whether the path is filled. The [Import] fields are null until
 * StreamGeometryWrapper.Create satisfies them.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using PdfSharp.Drawing;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;

internal class PdfStreamGeometryWrapper : StreamGeometryWrapper
{
    [Import]
    private IMeasurementUnitsService measurementUnitsService;

    /// <summary>
    /// Already in PDF units, so it can be passed straight to the next segment.
    /// </summary>
    private Point lastPoint;

    /// <summary>
    /// Only the most recent figure's flag is kept, and Draw applies it to the whole path.
    /// </summary>
    private bool isFilled;

    private bool isClosed;

    /// <summary>
    /// Makes CloseFigure run once, even when Draw is called several times on the same path.
    /// </summary>
    private bool pathClosed;

    [Import]
    private IGraphicResourcesService graphicResourcesService;

    public XGraphics DrawingContext
    {
        get;
        private set;
    }

    public XGraphicsPath Path
    {
        get;
        private set;
    }

    public PdfStreamGeometryWrapper(XGraphics drawingContext)
    {
        DrawingContext = drawingContext;
        Path = new XGraphicsPath();
    }

    public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed)
    {
        Path.StartFigure();
        lastPoint = measurementUnitsService.PointsToPdf(startPoint);
        this.isFilled = isFilled;
        this.isClosed = isClosed;
    }

    public override void LineTo(Point point, bool isStroked, bool isSmoothJoin)
    {
        Point pdfPoint = measurementUnitsService.PointsToPdf(point);
        Path.AddLine(lastPoint.ToXPoint(), pdfPoint.ToXPoint());
        lastPoint = pdfPoint;
    }

    public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection,
        bool isSmoothJoin)
    {
        Point pdfPoint = measurementUnitsService.PointsToPdf(point);
        double pdfRadius = measurementUnitsService.PointsToPdf(radius);
        // The sweep direction is mapped to the PdfSharp enum by its numeric value. The arc is
        // circular, with rotation 0.
        Path.AddArc(lastPoint.ToXPoint(), pdfPoint.ToXPoint(), new XSize(pdfRadius, pdfRadius), 0.0, isLargeArc, (XSweepDirection)sweepDirection);
        lastPoint = pdfPoint;
    }

    public override void AddEllipse(Point center, Size radius, bool isFilled)
    {
        // BeginFigure is called with the centre, so the centre becomes lastPoint and this
        // ellipse's flags replace the earlier figure's flags. The ellipse itself is added as a
        // whole figure through its bounding rectangle.
        BeginFigure(center, isFilled, true);
        Point point = measurementUnitsService.PointsToPdf(center);
        double radiusX = measurementUnitsService.PointsToPdf(radius.Width);
        double radiusY = measurementUnitsService.PointsToPdf(radius.Height);
        Path.AddEllipse(new XRect(new XPoint(point.X - radiusX, point.Y - radiusY), new XPoint(point.X + radiusX, point.Y + radiusY)));
    }

    public override void Draw(LineStyle lineStyle, FillStyle fillStyle)
    {
        if (!pathClosed)
        {
            if (isClosed)
            {
                Path.CloseFigure();
            }

            pathClosed = true;
        }

        XPen pen = lineStyle == null ? null : graphicResourcesService.GetPdfPen(lineStyle);
        // A brush is used only when a fill style is given and the latest figure was started as
        // filled.
        XBrush pdfGeometry = fillStyle == null || !isFilled ? null : graphicResourcesService.GetPdfBrush(fillStyle);
        DrawingContext.DrawPath(pen, pdfGeometry, Path);
    }
}
