/*
 * Collects figure commands into one SvgPathGeometry and emits it, together with separately
 * recorded ellipses, through the SvgDrawingContextWrapper when Draw is called. BeginFigure closes
 * the previous figure before starting the next one, and Draw closes the last, so closing lines
 * land in the shared path. The fill flag of the most recent figure decides whether the whole path
 * gets the fill style, while each ellipse keeps its own flag.
 */
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

public class SvgStreamGeometryWrapper : StreamGeometryWrapper
{
    private readonly SvgPathGeometry pathGeometry;
    private readonly SvgDrawingContextWrapper drawingContext;
    private readonly List<EllipseInfo> ellipses = new();
    private Point lastPoint = new Point(0, 0);
    private Point startPoint = new Point(0, 0);
    /// <summary>
    /// Feeds Draw's visibility test: one per move or line, two per arc.
    /// </summary>
    private int pointCount = 0;
    private bool isFilled;
    private bool isClosed;

    public SvgStreamGeometryWrapper(SvgDrawingContextWrapper drawingContext)
    {
        this.drawingContext = drawingContext;
        pathGeometry = new SvgPathGeometry();
    }
    
    public override void AddEllipse(Point center, Size radius, bool isFilled)
    {
        ellipses.Add(new EllipseInfo(center, radius, isFilled));
    }

    public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin)
    {
        pathGeometry.ArcTo(point, radius, isLargeArc, sweepDirection);
        lastPoint = point;
        pointCount += 2;
    }

    public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed, double startPointZ = 0)
    {
        Close();
        this.startPoint = startPoint;
        lastPoint = startPoint;
        this.isFilled = isFilled;
        this.isClosed = isClosed;
        pathGeometry.MoveTo(startPoint);
        pointCount++;
    }

    public override void Draw(LineStyle? lineStyle, FillStyle? fillStyle)
    {
        Close();

        // Two points or fewer, such as a move plus one line (count 2), are drawn only when a line
        // style exists with non-zero colour alpha.
        if (pointCount > 2 || IsLineVisible(lineStyle))
        {
            var fill = isFilled ? fillStyle : null;
            drawingContext.DrawPath(pathGeometry.Clone(), lineStyle, fill);
        }
        foreach (var ellipse in ellipses)
        {
            var fill = ellipse.IsFilled ? fillStyle : null;
            drawingContext.DrawEllipse(ellipse.Center, ellipse.Radius, lineStyle, fill);
        }
    }
    public override void LineTo(Point point, bool isStroked, bool isSmoothJoin, double pointZ = 0)
    {
        pathGeometry.LineTo(point);
        lastPoint = point;
        pointCount++;
    }

     private void Close()
     {
         // Adds a closing segment only for a closed figure whose end lies more than 0.0001 from
         // its start, so already closed figures get no zero-length line; lastPoint is left
         // unchanged.
         if (isClosed
             && (startPoint - lastPoint).Length > 0.0001f)
         {
             pathGeometry.LineTo(startPoint);
         }
     }

    private bool IsLineVisible(LineStyle? line) => line is { Color: { A: not 0 } };
}
