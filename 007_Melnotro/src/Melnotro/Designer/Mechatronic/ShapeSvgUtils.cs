/*
 * Turns a shape into a standalone SVG string. Its outline is taken as line segments from
 * TopologyHelper and chained into one path's data. The viewBox is the segments' bounding box, so
 * the outline fills the view. Coordinates are written unscaled with the invariant culture, so the
 * output does not depend on the machine's locale.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// A shape written as an SVG document (its outline as one path, in the design's coordinates),
    /// for the debug log and files of the outline checks.
    /// </summary>
    public static class ShapeSvgUtils
    {
        public static string GetShapeSVGContent(this GeometricShape shape, IDesignData design, IBoardGeometryService boardGeometryService,
            string id, IMeasurementUnitsService measurementUnitsService)
        {
            var lines = TopologyHelper.ExtractLines(shape, true);
            var path = new StringBuilder();
            BoardPoint? last = null;
            foreach (var line in lines)
            {
                // A move command starts a new subpath only when a segment does not begin where the
                // previous one ended. For example, (0,0)-(10,0) followed by (10,0)-(10,5) gives "M
                // 0 0 L 10 0 L 10 5".
                if (last == null || last.Value.X != line.StartPoint.X || last.Value.Y != line.StartPoint.Y)
                {
                    path.Append(string.Format(CultureInfo.InvariantCulture, "M {0} {1} ", line.StartPoint.X, line.StartPoint.Y));
                }

                path.Append(string.Format(CultureInfo.InvariantCulture, "L {0} {1} ", line.EndPoint.X, line.EndPoint.Y));
                last = line.EndPoint;
            }

            var points = lines.SelectMany(l => new[] { l.StartPoint, l.EndPoint }).ToList();
            // Without segments the viewBox is "0 0 0 0", rather than Min throwing on an empty
            // list.
            long minX = points.Count == 0 ? 0 : points.Min(p => p.X), minY = points.Count == 0 ? 0 : points.Min(p => p.Y);
            long width = points.Count == 0 ? 0 : points.Max(p => p.X) - minX, height = points.Count == 0 ? 0 : points.Max(p => p.Y) - minY;
            return string.Format(CultureInfo.InvariantCulture,
                "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"{0} {1} {2} {3}\"><path id=\"{4}\" d=\"{5}\" fill=\"none\" stroke=\"black\"/></svg>",
                minX, minY, width, height, id, path.ToString().TrimEnd());
        }
    }
}
