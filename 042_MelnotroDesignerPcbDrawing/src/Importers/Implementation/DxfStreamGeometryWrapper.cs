/*
 * Collects a path's straight segments, circular arcs and ellipses in WPF coordinates, and turns
 * them into Teigha Line, Arc and Ellipse entities through the owning DxfDrawingContextWrapper when
 * Draw is called. BeginFigure, LineTo and ArcTo share a current point and a figure start. A figure
 * flagged closed gets its closing segment when the next figure begins or when Draw runs. Nothing
 * is converted while recording, so the wrapper's transforms in effect at the Draw call decide
 * where every recorded shape lands. Arcs are stored by center and end angles, then re-oriented on
 * output so DXF's counterclockwise rule still gives the intended small or large arc.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Teigha4;
using Teigha.DatabaseServices;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    public class DxfStreamGeometryWrapper : StreamGeometryWrapper
    {
        /// <summary>
        /// Distance below which the current point counts as already back at the figure start, so no
        /// zero-length closing segment is added.
        /// </summary>
        private const double Epsilon = 0.00001;

        private DxfDrawingContextWrapper wrapper;

        /// <summary>
        /// End point of the last recorded segment or arc; the next LineTo or ArcTo starts from
        /// here.
        /// </summary>
        private Point current = new Point(0, 0);

        private bool isClosed;

        private Point start = new Point(0, 0);

        private List<LineInfo> lines = new List<LineInfo>();

        private List<ArcInfo> arcs = new List<ArcInfo>();

        private List<EllipseInfo> ellipses = new List<EllipseInfo>();

        public DxfStreamGeometryWrapper(DxfDrawingContextWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Adds the closing segment from the current point back to the start of a figure begun with
        /// isClosed; a gap of at most Epsilon is treated as already closed.
        /// </summary>
        private void Close()
        {
            if (isClosed)
            {
                // Close the figure.
                if ((start - current).Length > Epsilon)
                {
                    this.LineTo(start, true, true);
                    this.isClosed = false;
                }
            }
        }

        public override void BeginFigure(Point startPoint, bool isFilled, bool isClosed, double startPointZ = 0)
        {
            // The previous figure is closed before its start point is overwritten.
            this.Close();
            this.start = startPoint;
            this.current = startPoint;
            this.isClosed = isClosed;
        }

        public override void LineTo(Point point, bool isStroked, bool isSmoothJoin, double pointZ = 0)
        {
            this.lines.Add(new LineInfo(current, point));
            this.current = point;
        }

        /// <summary>
        /// Brings an angle into the range 0 to 2π by adding or removing whole turns, e.g. -π/2
        /// becomes 3π/2.
        /// </summary>
        private double NormalizeAngle(double angle)
        {
            var result = angle;
            while (result < 0)
            {
                result += 2 * Math.PI;
            }

            while (result > 2 * Math.PI)
            {
                result -= 2 * Math.PI;
            }

            return result;
        }

        public override void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin)
        {
            // The endpoints are ordered so the stored arc always runs clockwise from start to end;
            // a counterclockwise sweep is recorded with the two points swapped.
            Point start;
            Point end;
            if (sweepDirection == SweepDirection.Clockwise)
            {
                start = current;
                end = point;
            }
            else
            {
                start = point;
                end = current;
            }

            // Half-chord vector. The center lies on the chord's perpendicular bisector, height
            // away from the midpoint, on the side given by the chord direction turned +90° for a
            // small arc or -90° for a large one.
            Vector line = (end - start) / 2;
            double angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
            int multiplier = isLargeArc ? -1 : 1;
            angle += Math.PI / 2 * multiplier;

            // Worked case: start (0,0), end (2,0), radius √2, small arc. The half chord is (1,0),
            // the direction turns to π/2, height is √(2-1)=1, and the center is (0,1)+(1,0) =
            // (1,1). A radius shorter than half the chord makes the root argument negative and
            // yields NaN.
            double height = Math.Sqrt((radius * radius) - line.LengthSquared);
            Point center = new Point(start.X + (height * Math.Cos(angle)), start.Y + (height * Math.Sin(angle))) + line;

            // Endpoint angles as seen from the center, in WPF's Y-down space; in the example above
            // they are -3π/4 and -π/4.
            var lineAngle1 = Math.Atan2(start.Y - center.Y, start.X - center.X);

            var lineAngle2 = Math.Atan2(end.Y - center.Y, end.X - center.X);

            this.arcs.Add(new ArcInfo(center, lineAngle1, lineAngle2, radius, isLargeArc));
            this.current = point;
        }

        public override void AddEllipse(Point center, Size radius, bool isFilled)
        {
            this.ellipses.Add(new EllipseInfo(center, radius, isFilled));
        }

        private void DrawLines(Teigha.Colors.Color color, double thickness)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                var line = new Teigha.DatabaseServices.Line(
                    this.wrapper.TransformPoint(lines[i].P1),
                    this.wrapper.TransformPoint(lines[i].P2))
                {
                    Thickness = this.wrapper.TransformSize(thickness),
                    Color = color
                };
                this.wrapper.AddDBObject(line);
            }
        }

        private void DrawArcs(Teigha.Colors.Color color, double thickness)
        {
            for (int i = 0; i < arcs.Count; i++)
            {
                var center = this.wrapper.TransformPoint(arcs[i].Center);

                var angle1 = this.wrapper.TransformAngle(arcs[i].Angle1);
                var angle2 = this.wrapper.TransformAngle(arcs[i].Angle2);
                Teigha.DatabaseServices.Arc arc;
                // TransformAngle reverses direction along with the Y axis, and a Teigha arc runs
                // counterclockwise from start to end angle. If that sweep's size disagrees with
                // the stored large flag, the angles are swapped. For example, 0 and π/2 with
                // IsLarge true give Arc(π/2, 0), a 3π/2 sweep.
                if (NormalizeAngle(angle2 - angle1) > Math.PI != arcs[i].IsLarge)
                {
                    arc = new Teigha.DatabaseServices.Arc(
                        center,
                        wrapper.TransformSize(arcs[i].Radius),
                        angle2,
                        angle1);
                }
                else
                {
                    arc = new Teigha.DatabaseServices.Arc(
                    center,
                    wrapper.TransformSize(arcs[i].Radius),
                    angle1,
                    angle2);
                }

                arc.Center = center;
                arc.Thickness = this.wrapper.TransformSize(thickness);
                arc.Color = color;

                this.wrapper.AddDBObject(arc);
            }
        }

        private void DrawEllipses(Teigha.Colors.Color color, double thickness)
        {
            Teigha.Geometry.Vector3d normal = new Teigha.Geometry.Vector3d(0, 0, 1);
            for (int i = 0; i < ellipses.Count; i++)
            {
                var ellipseInfo = ellipses[i];
                double x, y, ratio;
                // The larger radius becomes the major axis, along X or Y, so the minor/major ratio
                // stays at most 1. Radii 4 by 2 give axis (T(4), 0) and ratio 0.5; equal radii
                // take the Y branch with ratio 1.
                if (ellipseInfo.Radius.Width > ellipseInfo.Radius.Height)
                {
                    x = this.wrapper.TransformSize(ellipseInfo.Radius.Width);
                    y = 0;
                    ratio = ellipseInfo.Radius.Height / ellipseInfo.Radius.Width;
                }
                else
                {
                    x = 0;
                    y = this.wrapper.TransformSize(ellipseInfo.Radius.Height);
                    ratio = ellipseInfo.Radius.Width / ellipseInfo.Radius.Height;
                }

                Teigha.Geometry.Vector3d axis = new Teigha.Geometry.Vector3d(x, y, 0);

                // Parameters 0 to 2π make a full ellipse.
                var ellipse = new Teigha.DatabaseServices.Ellipse(
                    this.wrapper.TransformPoint(ellipseInfo.Center),
                    normal,
                    axis,
                    ratio,
                    0,
                    Math.PI * 2);

                ellipse.Color = color;

                this.wrapper.AddDBObject(ellipse);
            }
        }

        public override void Draw(Contracts.LineStyle lineStyle, Contracts.FillStyle fillStyle)
        {
            // Closes the last figure, which no later BeginFigure would close.
            this.Close();

            if (lineStyle == null && fillStyle == null)
            {
                return;
            }

            // The color comes from the line style when there is one, otherwise from the fill; with
            // only a fill, the thickness defaults to 1.
            var color = Teigha.Colors.Color.FromColor(WpfColorExtension.ToDrawingColor((lineStyle != null) ? lineStyle.Color : fillStyle.Color));
            var thickness = (lineStyle != null) ? lineStyle.Thickness : 1;

            DrawLines(color, thickness);
            DrawArcs(color, thickness);
            DrawEllipses(color, thickness);
        }
    }
}
