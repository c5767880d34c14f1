using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.TraceLineImages
{
    /// <summary>Shapes, lines, arrows and texts of the trace line pictures.</summary>
    public static class TLHelper
    {
        private const double ArrowHeadLength = 4;

        /// <summary>A colour from its HTML form (#rrggbb, #aarrggbb or a colour name).</summary>
        public static Color ColorFromHTML(string html) => (Color)ColorConverter.ConvertFromString(html);

        public static Geometry CreatePolygonGeometry(IList<Point> points)
        {
            var figure = new PathFigure { StartPoint = points[0], IsClosed = true, IsFilled = true };
            figure.Segments.Add(new PolyLineSegment(points.Skip(1), true));
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return geometry;
        }

        public static GeometryDrawing CreateLineDrawing(Point start, Point end, double width, Color color) =>
            new GeometryDrawing(null, new Pen(new SolidColorBrush(color), width), new LineGeometry(start, end));

        /// <summary>A line from start to end with an arrow head at the start, the end, or both.</summary>
        public static GeometryDrawing CreateArrowDrawing(Point start, Point end, double width, Color color, bool startArrow, bool endArrow)
        {
            var group = new GeometryGroup();
            group.Children.Add(new LineGeometry(start, end));
            var direction = end - start;
            if (direction.Length > 0)
            {
                direction.Normalize();
                if (startArrow)
                    AddArrowHead(group, start, direction);
                if (endArrow)
                    AddArrowHead(group, end, -direction);
            }
            return new GeometryDrawing(null, new Pen(new SolidColorBrush(color), width), group);
        }

        /// <summary>The text's outline, filled, with its top left at the origin.</summary>
        public static GeometryDrawing CreateTextDrawing(string text, string fontName, double textHeight, Color color)
        {
            var formattedText = new FormattedText(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                new Typeface(fontName), textHeight, Brushes.Black, 1.0);
            return new GeometryDrawing(new SolidColorBrush(color), null, formattedText.BuildGeometry(new Point(0, 0)));
        }

        /// <summary>The line through the points, stroked (closed back to the first one when asked).</summary>
        public static GeometryDrawing CreateOutlinePathDrawing(List<Point> points, double width, Color color, bool closed)
        {
            var figure = new PathFigure { StartPoint = points[0], IsClosed = closed, IsFilled = false };
            figure.Segments.Add(new PolyLineSegment(points.Skip(1), true));
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return new GeometryDrawing(null, new Pen(new SolidColorBrush(color), width), geometry);
        }

        /// <summary>Moves the drawing group by dx, dy (added to its transform's offset).</summary>
        public static void MoveDrawingGroup(this DrawingGroup drawing, double dx, double dy)
        {
            var offset = drawing.Transform?.Value ?? Matrix.Identity;
            offset.Translate(dx, dy);
            drawing.Transform = new MatrixTransform(offset);
        }

        /// <summary>Moves the drawing's geometry so the top left of its bounds is at the location.</summary>
        public static void MoveDrawingTo(this GeometryDrawing drawing, Point location)
        {
            var bounds = drawing.Geometry.Bounds;
            drawing.Geometry.Transform = new TranslateTransform(location.X - bounds.Left, location.Y - bounds.Top);
        }

        public static void AddRange(this PointCollection collection, IEnumerable<Point> points)
        {
            foreach (var point in points)
                collection.Add(point);
        }

        /// <summary>The points as the transform maps them.</summary>
        public static List<Point> TransformPoints(this List<Point> points, Transform transform) =>
            transform == null ? points.ToList() : points.Select(transform.Transform).ToList();

        private static void AddArrowHead(GeometryGroup group, Point tip, Vector direction)
        {
            var normal = new Vector(-direction.Y, direction.X);
            var back = tip + direction * ArrowHeadLength;
            group.Children.Add(new LineGeometry(tip, back + normal * ArrowHeadLength / 2));
            group.Children.Add(new LineGeometry(tip, back - normal * ArrowHeadLength / 2));
        }
    }
}
