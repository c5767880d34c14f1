/*
 * Collects streamed figure geometry and turns it into Teigha database entities when Draw is
 * called. BeginFigure, LineTo and ArcTo track the current point and the start of the figure. Line
 * segments, circular arcs (stored as center and angles) and ellipses are kept in separate lists.
 * Draw first adds the closing segment of the last figure, then passes points, sizes and angles
 * through the drawing-context wrapper's transforms and hands each entity to it. A closed figure
 * gets its closing segment either when the next figure begins or in Draw.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Color = Teigha.Colors.Color;
using Line = Teigha.DatabaseServices.Line;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Teigha4;

public class DxfStreamGeometryWrapper : StreamGeometryWrapper
{
    /// <summary>
    /// Distance under which a figure's end counts as its start, so no closing segment is added.
    /// </summary>
    const double Epsilon = 1e-5;

    private DxfDrawingContextWrapper wrapper;
    private bool isClosed;

    private Point current = new(0, 0);
    private Point start = new(0, 0);

    private List<LineInfo> lines = [];
    private List<ArcInfo> arcs = [];
    private List<EllipseInfo> ellipses = [];

    public DxfStreamGeometryWrapper(DxfDrawingContextWrapper wrapper)
    {
        this.wrapper = wrapper;
    }

    /// <summary>
    /// Adds the closing segment of the current figure when it was begun as closed and its end point
    /// is more than Epsilon from its start. For example, start (0,0) and current (3,4) are 5 apart,
    /// so a line (3,4)-&gt;(0,0) is added. Because BeginFigure calls this before it overwrites
    /// start and current, the segment belongs to the previous figure.
    /// </summary>
    private void Close()
    {
        if(isClosed)
        {
            if((start - current).Length > Epsilon)
            {
                LineTo(start, true, true);
                isClosed = false;
            }
        }
    }

    public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed, double startPointZ  = 0)
    {
        Close();

        this.start = startPoint;
        this.current = startPoint;
        this.isClosed = isClosed;
    }

    public override void LineTo(Point point, bool isStroked, bool isSmoothJoin, double pointZ = 0)
    {
        lines.Add(new LineInfo(current, point));
        current = point;
    }

    /// <summary>
    /// Brings an angle into the range 0 to 2π by adding or subtracting whole turns; for example
    /// -π/2 becomes 3π/2. An input of exactly 2π stays 2π.
    /// </summary>
    private double NormalizeAngle(double angle)
    {
        var result = angle;

        while(result < 0)
            result += 2 * Math.PI;

        while(result > 2 * Math.PI)
            result -= 2 * Math.PI;

        return result;
    }

    /// <summary>
    /// Converts an endpoint-and-radius arc into a center and two angles measured from the center.
    /// The endpoints are ordered by sweep direction, so a counterclockwise arc swaps them and the
    /// center lands on the other side of the chord. For example, current (0,0), point (2,0), radius
    /// 2, clockwise and not large: sc=(1,0), angle=π/2, l=√3≈1.732, center=(1,1.732), ia1≈-2.094,
    /// ia2≈-1.047.
    /// </summary>
    public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin)
    {
        Point p1, p2;
        if(sweepDirection == SweepDirection.Clockwise)
        {
            p1 = current;
            p2 = point;
        }
        else
        {
            p1 = point;
            p2 = current;
        }

        var sc = (p2 - p1) / 2;

        var angle = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);

        // The large-arc flag picks which perpendicular of the chord the center is offset along.
        var direction = isLargeArc ? -1 : 1;

        angle += Math.PI / 2 * direction;

        // l is the distance from the chord midpoint to the center, found from the radius and the
        // half chord by Pythagoras.
        var l = Math.Sqrt(radius * radius - sc.LengthSquared);
        var center = new Point(p1.X + l * Math.Cos(angle), p1.Y + l * Math.Sin(angle)) + sc;

        var ia1 = Math.Atan2(p1.Y - center.Y, p1.X - center.X);
        var ia2 = Math.Atan2(p2.Y - center.Y, p2.X - center.X);

        arcs.Add(new ArcInfo(center, ia1, ia2, radius, isLargeArc));
        current = point;
    }

    public override void AddEllipse(Point center, Size radius, bool isFilled)
    {
        ellipses.Add(new EllipseInfo(center, radius, isFilled));
    }

    private void DrawLines(Color color, double thickness)
    {
        for(int i = 0; i < lines.Count; i++)
        {
            var l = new Line(wrapper.TransformPoint(lines[i].P1), wrapper.TransformPoint(lines[i].P2));
            l.Thickness = wrapper.TransformSize(thickness);
            l.Color = color;

            wrapper.AddDBObject(l);
        }
    }

    /// <summary>
    /// Builds one Teigha Arc per stored arc from the transformed center and angles. The start and
    /// end angles are passed swapped when the normalized sweep from a1 to a2 being more than π
    /// agrees with IsLarge. For example, a sweep of π/3 with IsLarge false matches, so the arc is
    /// built from a2 to a1.
    /// </summary>
    private void DrawArcs(Color color, double thickness)
    {
        for(int i = 0; i < arcs.Count; i++)
        {
            var center = wrapper.TransformPoint(arcs[i].Center);
            var a1 = wrapper.TransformAngle(arcs[i].Angle1);
            var a2 = wrapper.TransformAngle(arcs[i].Angle2);
            Arc arc;
            if((NormalizeAngle(a2 - a1) > Math.PI) == arcs[i].IsLarge)
            {
                arc = new Arc(center, wrapper.TransformSize(arcs[i].Radius), a2, a1);
            }
            else
            {
                arc = new Arc(center, wrapper.TransformSize(arcs[i].Radius), a1, a2);
            }

            arc.Center = center;
            arc.Thickness = wrapper.TransformSize(thickness);
            arc.Color = color;

            wrapper.AddDBObject(arc);
        }
    }

    /// <summary>
    /// Each ellipse becomes a full Teigha Ellipse (0 to 2π) in the XY plane. The major axis lies
    /// along X when the width is the larger radius and along Y otherwise, so equal radii take Y
    /// with a ratio of 1. The ratio is the minor radius over the major one and uses the
    /// untransformed radii. For example, 4 by 2 gives a major axis of TransformSize(4) along X and
    /// a ratio of 0.5.
    /// </summary>
    private void DrawEllipses(Color color, double thickness)
    {
        var normal = new Vector3d(0, 0, 1);

        for(int i = 0; i < ellipses.Count; i++)
        {
            var info = ellipses[i];

            double radiusX;
            double radiusY;
            double ratio;

            if(info.Radius.Width > info.Radius.Height)
            {
                radiusX = wrapper.TransformSize(info.Radius.Width);
                radiusY = 0;
                ratio = info.Radius.Height / info.Radius.Width;
            }
            else
            {
                radiusX = 0;
                radiusY = wrapper.TransformSize(info.Radius.Height);
                ratio = info.Radius.Width / info.Radius.Height;
            }

            var majorAxis = new Vector3d(radiusX, radiusY, 0);
            var ellipse = new Ellipse(wrapper.TransformPoint(info.Center), normal, majorAxis, ratio, 0, Math.PI * 2);
            ellipse.Color = color;
            wrapper.AddDBObject(ellipse);
        }
    }

    /// <summary>
    /// Closes the last figure before drawing. Nothing is drawn when both styles are null.
    /// </summary>
    public override void Draw(LineStyle lineStyle, FillStyle fillStyle)
    {
        Close();

        if(lineStyle == null && fillStyle == null)
            return;

        // The color comes from the line style when there is one, and otherwise from the fill
        // style. The thickness defaults to 1.
        var color = (lineStyle?.Color ?? fillStyle.Color).ToDrawingColor().ToColor();
        var lineThickness = lineStyle?.Thickness ?? 1;

        // Lines and arcs are only emitted with a line style, while ellipses are emitted with
        // either style.
        if(lineStyle != null)
        {
            DrawLines(color, lineThickness);
            DrawArcs(color, lineThickness);
        }

        DrawEllipses(color, lineThickness);
    }
}
