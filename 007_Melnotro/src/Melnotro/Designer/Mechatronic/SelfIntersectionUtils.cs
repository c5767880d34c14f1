using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Self-intersection of a closed contour given as its lines in order: two lines that are not
    /// neighbours on the contour and share a point.
    /// </summary>
    public static class SelfIntersectionUtils
    {
        public static bool HasSelfIntersections(this BoardCutout cutout, out List<BoardPoint> positions)
        {
            return TopologyHelper.ExtractLines(cutout.Shape, true).HasSelfIntersections(out positions);
        }

        /// <summary>
        /// The positions are where the lines cross (for lines overlapping along one line, the start
        /// of the later one).
        /// </summary>
        public static bool HasSelfIntersections(this List<BoardLine> lines, out List<BoardPoint> positions)
        {
            positions = new List<BoardPoint>();
            int count = lines.Count;
            for (int i = 0; i < count; i++)
            {
                for (int j = i + 2; j < count; j++)
                {
                    // The first and last lines of a closed contour are neighbours too.
                    if (i == 0 && j == count - 1)
                    {
                        continue;
                    }

                    if (BoardCutoutExtension.Intersection(lines[i], lines[j]))
                    {
                        positions.Add(CrossingPoint(lines[i], lines[j]));
                    }
                }
            }

            return positions.Count > 0;
        }

        private static BoardPoint CrossingPoint(BoardLine a, BoardLine b)
        {
            double x1 = a.StartPoint.X, y1 = a.StartPoint.Y, x2 = a.EndPoint.X, y2 = a.EndPoint.Y;
            double x3 = b.StartPoint.X, y3 = b.StartPoint.Y, x4 = b.EndPoint.X, y4 = b.EndPoint.Y;
            double denominator = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);
            if (denominator == 0)
            {
                return b.StartPoint;
            }

            double t = ((x1 - x3) * (y3 - y4) - (y1 - y3) * (x3 - x4)) / denominator;
            return new BoardPoint((int)System.Math.Round(x1 + t * (x2 - x1)), (int)System.Math.Round(y1 + t * (y2 - y1)));
        }
    }
}
