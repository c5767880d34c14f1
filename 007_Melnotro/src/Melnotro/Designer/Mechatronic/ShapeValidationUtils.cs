using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Faults of an outline beside self-intersections (SelfIntersectionUtils): lines lying on one
    /// another, segments too short to be told from a point, spikes where the outline turns back.
    /// </summary>
    public static class ShapeValidationUtils
    {
        /// <summary>The turn below which (in degrees) an outline is taken to go back on itself.</summary>
        private const double SpikeAngle = 1d;

        /// <summary>
        /// Pairs of lines that lie on one line and share more than a point; the positions are where
        /// the shared stretch starts.
        /// </summary>
        public static bool HasOverlappingLines(this List<BoardLine> lines, out List<BoardPoint> positions)
        {
            positions = new List<BoardPoint>();
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = i + 1; j < lines.Count; j++)
                {
                    if (TryGetOverlapStart(lines[i], lines[j], out var start))
                    {
                        positions.Add(start);
                    }
                }
            }

            return positions.Count > 0;
        }

        /// <summary>
        /// The segments of the shape's polylines whose ends are closer than BoardPoint.CloseToEpsilon,
        /// each as a two-point polyline.
        /// </summary>
        public static bool HasMicrosegments(this GeometricShape shape, out List<PolylineShape> segments)
        {
            segments = Polylines(shape)
                .SelectMany(p => p.Points.Zip(p.Points.Skip(1), (a, b) => new { a, b }))
                .Where(s => s.a.IsCloseTo(s.b, BoardPoint.CloseToEpsilon) && s.a != s.b)
                .Select(s => new PolylineShape { Points = new[] { s.a, s.b } })
                .ToList();
            return segments.Count > 0;
        }

        /// <summary>
        /// The vertices of the shape's polylines where the outline turns back on itself (the two
        /// segments meet at an angle below one degree).
        /// </summary>
        public static bool ShapeIncludesInvalidAngles(this GeometricShape shape, IMeasurementUnitsService measurementUnitsService, out List<BoardPoint> positions)
        {
            positions = new List<BoardPoint>();
            foreach (var points in Polylines(shape).Select(p => p.Points.Where((point, i) => i == 0 || point != p.Points[i - 1]).ToArray()))
            {
                for (int i = 1; i < points.Length - 1; i++)
                {
                    var angle = MathUtilities.AngleBetween(points[i - 1].X - points[i].X, points[i - 1].Y - points[i].Y,
                        points[i + 1].X - points[i].X, points[i + 1].Y - points[i].Y);
                    if (angle < SpikeAngle)
                    {
                        positions.Add(points[i]);
                    }
                }
            }

            return positions.Count > 0;
        }

        private static IEnumerable<PolylineShape> Polylines(GeometricShape shape)
        {
            if (shape is ComplexShape complex)
            {
                return (complex.Shapes ?? new GeometricShape[0]).SelectMany(Polylines);
            }

            return shape is PolylineShape polyline && polyline.Points != null ? new[] { polyline } : Enumerable.Empty<PolylineShape>();
        }

        // Two segments on one line overlap when their stretches along it share more than a point.
        private static bool TryGetOverlapStart(BoardLine line1, BoardLine line2, out BoardPoint start)
        {
            start = default(BoardPoint);
            double dx = line1.EndPoint.X - line1.StartPoint.X, dy = line1.EndPoint.Y - line1.StartPoint.Y;
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (length == 0 || Distance(line2.StartPoint, line1) > BoardPoint.CloseToEpsilon || Distance(line2.EndPoint, line1) > BoardPoint.CloseToEpsilon)
            {
                return false;
            }

            double Along(BoardPoint p) => ((p.X - line1.StartPoint.X) * dx + (p.Y - line1.StartPoint.Y) * dy) / length;
            double from = Math.Max(0, Math.Min(Along(line2.StartPoint), Along(line2.EndPoint)));
            double to = Math.Min(length, Math.Max(Along(line2.StartPoint), Along(line2.EndPoint)));
            if (to - from <= BoardPoint.CloseToEpsilon)
            {
                return false;
            }

            start = new BoardPoint((int)Math.Round(line1.StartPoint.X + dx * from / length), (int)Math.Round(line1.StartPoint.Y + dy * from / length));
            return true;
        }

        // The distance of a point from the infinite line through the segment.
        private static double Distance(BoardPoint point, BoardLine line)
        {
            double dx = line.EndPoint.X - line.StartPoint.X, dy = line.EndPoint.Y - line.StartPoint.Y;
            return Math.Abs(dy * (point.X - line.StartPoint.X) - dx * (point.Y - line.StartPoint.Y)) / Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
