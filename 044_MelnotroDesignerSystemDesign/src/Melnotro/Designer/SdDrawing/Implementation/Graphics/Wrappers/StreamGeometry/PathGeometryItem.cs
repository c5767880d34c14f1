/*
 * Holds a path of move, line and arc nodes and draws it on an I2DGraphics target. The constructor
 * moves every node into world coordinates once. It then flattens the path into a polyline in which
 * arcs are sampled as short segments. That polyline serves for bounds, polygon fill and hit
 * testing. Stroking walks the nodes instead and draws real lines and arcs. SVG targets get the
 * path as SVG path text. The item owns its pen, brush and polygon cache and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Windows;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using Melnotro.GeometryMaker.SVG;
using SharpDX.Mathematics.Interop;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Math = System.Math;

public class PathGeometryItem : GeometryItemBase
{
    /// <summary>
    /// At least one and at most two decimals, and no digit before the point for magnitudes below
    /// one: 3 gives "3.0", 2.456 gives "2.46" and 0.5 gives ".5".
    /// </summary>
    private const string PathNumberFormat = "#.0#";

    /// <summary>
    /// Nodes already moved into world coordinates by the constructor.
    /// </summary>
    private readonly List<PathNodeInfo> items = new();

    private PenInfo pen;

    private BrushInfo brush;

    /// <summary>
    /// Flattened outline built by CalcPoints. It stays null when the path has fewer than two nodes.
    /// </summary>
    private RawVector2[] points;

    /// <summary>
    /// Handle that FillPolygons fills through its ref parameter. It is released by ClearCache and
    /// Dispose.
    /// </summary>
    private IDisposable polyCache;

    public PathGeometryItem(List<PathNodeInfo> path, PenInfo pen, BrushInfo brush, IDrawTransform worldTransform)
    {
        foreach (var item in path)
        {
            items.Add(PathNodeInfo.Transform(item, worldTransform));
        }

        // CalcPoints runs after every node has been transformed, so the points are in world units.
        CalcPoints();
        this.pen = pen;
        this.brush = brush;
    }

    /// <summary>
    /// The bounds come from the flattened points, so an arc counts through its sampled points, not
    /// through its full circle.
    /// </summary>
    protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
    {
        var bounds = GeometryUtils.CalcPointsBounds(points);
        x1 = bounds.Left;
        x2 = bounds.Right;
        y1 = bounds.Top;
        y2 = bounds.Bottom;
    }

    /// <summary>
    /// Walks consecutive pairs of nodes. The first node only supplies a start point, whatever its
    /// kind. Move and unknown kinds draw nothing but still become the next start point. A path with
    /// fewer than two nodes draws nothing.
    /// </summary>
    private void DrawItems(I2DGraphics graphics)
    {
        if (items.Count < 2)
        {
            return;
        }

        var lastNode = items[0].Location;
        for (int i = 1; i < items.Count; i++)
        {
            var node = items[i];
            var location = node.Location;
            switch (node.Kind)
            {
                case PathNodeKind.Line:
                    graphics.DrawLine(pen, (float)(lastNode.X), (float)(lastNode.Y),
                        (float)(location.X), (float)(location.Y));
                    break;
                case PathNodeKind.Arc:
                    GetArcAngles(lastNode, location, node.ArcRadius, node.ArcIsLarge, node.ArcSweep,
                        out var center, out var angleFrom, out var angleTo);
                    // Receives whatever DrawArc hands back through its ref parameter and is
                    // disposed straight after each arc.
                    IDisposable glass = null;
                    graphics.DrawArc(pen, (float)center.X, (float)center.Y,
                        (float)(node.ArcRadius * 2), (float)(node.ArcRadius * 2),
                        (float)GeometryUtils.Degree(-angleFrom), (float)GeometryUtils.Degree(-angleTo), ref glass);
                    glass?.Dispose();
                    break;
                default:
                    break;
            }

            lastNode = location;
        }
    }

    public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
    {
        // SVG targets take the whole path as text with both pen and brush. Zoom updating and
        // polygon filling are skipped on this branch.
        if (graphics is SvgGraphics vg)
        {
            vg.DrawPath(BuildPathText(items).ToString(), this.pen, this.brush);
            return;
        }

        if (pen != null)
        {
            pen.UpdateZoom(zoom);
            DrawItems(graphics);
        }

        // The fill uses the flattened outline with the alternate (even-odd) rule. Nothing is
        // filled when points is null.
        if (brush != null && points != null)
        {
            graphics.FillPolygons(brush, new[] { points }, FillMode.Alternate, ref polyCache);
        }
    }

    /// <summary>
    /// Fields are nulled, so a second Dispose does nothing and a later non-SVG Draw neither strokes
    /// nor fills.
    /// </summary>
    public override void Dispose()
    {
        pen?.Dispose();
        pen = null;
        brush?.Dispose();
        brush = null;
        polyCache?.Dispose();
        polyCache = null;
    }

    /// <summary>
    /// Keeps the pen and brush and only drops their cached resources. The next fill rebuilds the
    /// polygon cache.
    /// </summary>
    public override void ClearCache()
    {
        pen?.ClearCache();
        brush?.ClearCache();
        polyCache?.Dispose();
        polyCache = null;
    }

    public override void MakeTransparent(byte alpha)
    {
        // Only the pen becomes transparent; the brush keeps its alpha. Nothing happens when the pen
        // is null.
        pen?.MakeTransparent(alpha);
    }

    /// <summary>
    /// Finds the centre of the circle of the given radius through both points, plus the start and
    /// end angles measured counterclockwise with y pointing up. Example: start (0,0), end (2,0),
    /// radius 1 and both flags false give a chord (2,0), a perpendicular (0,-2), a centre (1,0),
    /// angleFrom π and angleTo 2π, which is a half circle.
    /// </summary>
    public void GetArcAngles(Point startPoint, Point endPoint, double radius, bool isLargeArc, bool sweep,
        out Vector circleCenter, out double angleFrom, out double angleTo)
    {
        var vEndMinusStart = new Vector(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
        // Starts at the chord midpoint. It stays there when the two points coincide, because then
        // len is 0.
        circleCenter = 0.5 * new Vector(endPoint.X + startPoint.X, endPoint.Y + startPoint.Y);

        Vector toCircleCenter;
        // When sweep and isLargeArc are equal the perpendicular is (y, -x), and when they differ
        // it is (-y, x). This choice puts the centre on the matching side of the chord.
        if (sweep)
        {
            if (isLargeArc)
            {
                toCircleCenter = new Vector(vEndMinusStart.Y, -vEndMinusStart.X);
            }
            else
            {
                toCircleCenter = new Vector(-vEndMinusStart.Y, vEndMinusStart.X);
            }
        }
        else
        {
            if (isLargeArc)
            {
                toCircleCenter = new Vector(-vEndMinusStart.Y, vEndMinusStart.X);
            }
            else
            {
                toCircleCenter = new Vector(vEndMinusStart.Y, -vEndMinusStart.X);
            }
        }

        double len = toCircleCenter.Length;

        if (len != 0)
        {
            toCircleCenter = toCircleCenter / len;
            // Squared distance from the chord midpoint to the centre: radius² minus half the chord
            // length squared. A radius shorter than half the chord is clamped to 0 as well, which
            // leaves the centre on the midpoint.
            var dist = radius * radius - len * len / 4;

            if (dist < 0) // numbers are not precise, so case when dist = -0.000000001 is possible
                dist = 0; // we however do not need extreme precision, so we just set it to 0 and could continue the calculations

            double sqr3 = Math.Sqrt(dist);

            circleCenter = circleCenter + toCircleCenter * sqr3;
        }

        var v3 = new Vector(startPoint.X - circleCenter.X, startPoint.Y - circleCenter.Y);
        // π + atan2(y, -x) gives the usual y-up angle in (0, 2π]. A point straight to the right of
        // the centre gives 2π, and one straight to the left gives π.
        angleFrom = Math.PI + Math.Atan2(v3.Y, -v3.X);

        var v4 = new Vector(endPoint.X - circleCenter.X, endPoint.Y - circleCenter.Y);
        angleTo = Math.PI + Math.Atan2(v4.Y, -v4.X);

        // With sweep the angles run downward (angleTo ≤ angleFrom), otherwise upward. So angleTo −
        // angleFrom carries the direction in its sign, and its size stays below 2π.
        if (sweep)
        {
            if (angleTo > angleFrom)
            {
                angleTo = angleTo - 2 * Math.PI;
            }
        }
        else
        {
            if (angleTo < angleFrom)
            {
                angleTo = angleTo + 2 * Math.PI;
            }
        }
    }

    /// <summary>
    /// Line nodes, and every kind that isn't an arc, add their point. A Move inside the path is
    /// therefore joined to the previous point rather than starting a separate outline. Arcs add
    /// sampled points that run up to their end point.
    /// </summary>
    private void CalcPoints()
    {
        if (items.Count < 2)
        {
            return;
        }

        var vertices = new List<RawVector2>();
        var lastNode = items[0].Location;
        vertices.Add(new RawVector2((float)(lastNode.X), (float)(lastNode.Y)));
        for (int i = 1; i < items.Count; i++)
        {
            var node = items[i];
            var point = node.Location;
            switch (node.Kind)
            {
                case PathNodeKind.Line:
                    vertices.Add(new RawVector2((float)(point.X), (float)(point.Y)));
                    break;
                case PathNodeKind.Arc:
                    GetArcAngles(lastNode, point, node.ArcRadius, node.ArcIsLarge, node.ArcSweep,
                        out var center, out var angleFrom, out var angleTo);
                    double arcAngle = angleTo - angleFrom;
                    // |arcAngle| × radius is the arc length, so there is about one sample per 3
                    // units, with at least one. Example: a half circle of radius 30 gives (int)(π
                    // × 30 / 3) = 31 samples.
                    int ptCount = (int)(Math.Abs(arcAngle) * node.ArcRadius / 3);
                    ptCount = Math.Max(1, ptCount);
                    double angleStep = arcAngle / ptCount;
                    // j starts at 1 because the arc's start point is already the previous vertex.
                    // j = ptCount lands on the end angle.
                    for (int j = 1; j <= ptCount; j++)
                    {
                        var a = angleFrom + angleStep * j;
                        var x = center.X + Math.Cos(a) * node.ArcRadius;
                        // Subtracting the sine turns the y-up angles back into y-down screen
                        // coordinates.
                        var y = center.Y - Math.Sin(a) * node.ArcRadius;
                        vertices.Add(new RawVector2((float)(x), (float)(y)));
                    }

                    break;
                default:
                    vertices.Add(new RawVector2((float)(point.X), (float)(point.Y)));
                    break;
            }

            lastNode = point;
        }

        points = vertices.ToArray();
    }

    /// <summary>
    /// Builds SVG path data with a trailing space after each command. Move and unknown kinds become
    /// M, Line becomes L, and Arc becomes A with equal radii, rotation 0 and the two flags as 1 or
    /// 0. Unlike DrawItems, the first node is written with its own kind.
    /// </summary>
    private StringBuilder BuildPathText(IEnumerable<PathNodeInfo> nodes)
    {
        var sb = new StringBuilder();

        foreach (var node in nodes)
        {
            var p = node.Location;
            var pX = p.X.ToString(PathNumberFormat, CultureInfo.InvariantCulture);
            var pY = p.Y.ToString(PathNumberFormat, CultureInfo.InvariantCulture);

            switch (node.Kind)
            {
                case PathNodeKind.Move:
                    sb.Append($"M{pX} {pY} ");
                    break;
                case PathNodeKind.Line:
                    sb.Append($"L{pX} {pY} ");
                    break;
                case PathNodeKind.Arc:
                    var r = node.ArcRadius.ToString(PathNumberFormat, CultureInfo.InvariantCulture);
                    sb.Append(
                        $"A{r} {r} 0 {(node.ArcIsLarge ? '1' : '0')} {(node.ArcSweep ? '1' : '0')} {pX} {pY} ");
                    break;
                default:
                    sb.Append($"M{pX} {pY} ");
                    break;
            }
        }

        return sb;
    }

    /// <summary>
    /// Grows the base bounds by half the zoomed stroke width on every side, so a click on the outer
    /// half of a stroke still counts.
    /// </summary>
    protected override RawRectangleF HitTestBounds()
    {
        var bounds = base.HitTestBounds();
        //with stroke
        if (pen == null)
        {
            return bounds;
        }

        var strokeWidth = pen.ZoomedWidth / 2;
        bounds = new RawRectangleF(bounds.Left - strokeWidth, bounds.Top - strokeWidth,
            bounds.Right + strokeWidth, bounds.Bottom + strokeWidth);
        return bounds;
    }

    /// <summary>
    /// When a brush is set, only the inside of the flattened polygon counts and the stroke is
    /// ignored. Otherwise it tests nearness to the polyline, within half the stroke width. With
    /// neither a brush nor a pen it returns false.
    /// </summary>
    public override bool HitTest(RawVector2 point)
    {
        if (!base.HitTest(point)) return false;
        if (brush != null)
        {
            return GeometryUtils.IsPointInPolygon(points, point.X, point.Y);
        }

        if (pen != null)
        {
            return GeometryUtils.IsPointOnLines(points, point, pen.ZoomedWidth / 2, false);
        }

        return false;
    }
}
