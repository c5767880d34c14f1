using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;

namespace CSharpPlugin.PCBLoad.Board.Utils.Regions
{
    /// <summary>
    /// A vertex of a region's contour, in board coordinates.
    /// </summary>
    public class ContourPoint
    {
        public int X { get; }
        public int Y { get; }

        public ContourPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// A board region as RegionsHelper and RegionsNet use it: its contours (the first the outline,
    /// the others its holes), whether a point is in it (even-odd over all contours), how far a
    /// point outside is from it, and its contours as Clipper paths. While an expansion is set, a
    /// point also counts as in the region when it lies within the expansion (along each axis) of
    /// its outline. Written from its callers.
    /// </summary>
    public class Region
    {
        private readonly List<List<ContourPoint>> contours;
        private int expansionX;
        private int expansionY;

        public Region(List<List<ContourPoint>> contours, int internalUID)
        {
            this.contours = contours;
            InternalUID = internalUID;
            ClippingContours = contours.Select(c => c.Select(p => new IntPoint(p.X, p.Y)).ToList()).ToList();
        }

        public int InternalUID { get; }

        public List<List<IntPoint>> ClippingContours { get; }

        public IEnumerable<ContourPoint> OuterPoints => contours.Count > 0 ? contours[0] : Enumerable.Empty<ContourPoint>();

        public void SetExpansion(int expansionX, int expansionY)
        {
            this.expansionX = expansionX;
            this.expansionY = expansionY;
        }

        public bool ContainsPoint(int x, int y)
        {
            var inside = false;
            foreach (var contour in contours)
            {
                for (int i = 0, j = contour.Count - 1; i < contour.Count; j = i++)
                {
                    var a = contour[i];
                    var b = contour[j];
                    if ((a.Y > y) != (b.Y > y) && x < (double)(b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                    {
                        inside = !inside;
                    }
                }
            }
            if (inside || (expansionX == 0 && expansionY == 0) || contours.Count == 0)
            {
                return inside;
            }

            // Scaled so that the expansion box becomes a unit square: near the outline when the
            // scaled distance to it is at most 1.
            var sx = Math.Max(expansionX, 1);
            var sy = Math.Max(expansionY, 1);
            return DistanceToOutline(x, y, sx, sy) <= 1;
        }

        /// <summary>
        /// 0 for a point in the region, else its distance to the region's outline.
        /// </summary>
        public double GetOuterDistance(int x, int y)
        {
            if (ContainsPoint(x, y))
            {
                return 0;
            }
            return contours.Count == 0 ? double.MaxValue : DistanceToOutline(x, y, 1, 1);
        }

        /// <summary>
        /// Whether the circle about (x, y) reaches any of the region's contours.
        /// </summary>
        public bool IsCircleIntersects(int x, int y, float radius)
        {
            foreach (var contour in contours)
            {
                for (int i = 0, j = contour.Count - 1; i < contour.Count; j = i++)
                {
                    if (SegmentDistance(x, y, contour[j].X, contour[j].Y, contour[i].X, contour[i].Y) < radius)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private double DistanceToOutline(int x, int y, double scaleX, double scaleY)
        {
            var outline = contours[0];
            var best = double.MaxValue;
            for (int i = 0, j = outline.Count - 1; i < outline.Count; j = i++)
            {
                best = Math.Min(best, SegmentDistance(x / scaleX, y / scaleY,
                    outline[j].X / scaleX, outline[j].Y / scaleY, outline[i].X / scaleX, outline[i].Y / scaleY));
            }
            return best;
        }

        private static double SegmentDistance(double px, double py, double ax, double ay, double bx, double by)
        {
            double dx = bx - ax, dy = by - ay;
            var lengthSquared = dx * dx + dy * dy;
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - ax) * dx + (py - ay) * dy) / lengthSquared));
            double cx = ax + t * dx - px, cy = ay + t * dy - py;
            return Math.Sqrt(cx * cx + cy * cy);
        }
    }

    /// <summary>
    /// The box around the outlines of the regions appended to it.
    /// </summary>
    public class ContourBounds
    {
        public double MinX { get; private set; } = double.MaxValue;
        public double MinY { get; private set; } = double.MaxValue;
        public double MaxX { get; private set; } = double.MinValue;
        public double MaxY { get; private set; } = double.MinValue;
        public double Width => MaxX - MinX;
        public double Height => MaxY - MinY;

        public void AppendRegion(Region region)
        {
            foreach (var p in region.OuterPoints)
            {
                MinX = Math.Min(MinX, p.X);
                MinY = Math.Min(MinY, p.Y);
                MaxX = Math.Max(MaxX, p.X);
                MaxY = Math.Max(MaxY, p.Y);
            }
        }
    }
}
