/*
 * Represents a 2D axis-aligned rectangle in integer Clipper points, described by its lower-left
 * MinXY and upper-right MaxXY corners. It can be built from scaled double vertices, from Clipper
 * paths or from explicit corners. It grows by points or other rectangles, and answers overlap,
 * containment and overlap-ratio queries. ToDisplayRect converts it into a padded, minimum-size and
 * optionally clamped display rectangle in board coordinates.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace PDNAnalyzer.Data.Common
{
    public class IntPointBoundRect
    {
        /// <summary>
        /// The factor FromVertices uses to turn double coordinates into integer points. A vertex at
        /// 1.25 becomes 12500.
        /// </summary>
        public static readonly double DoubleScaler = 10000.0;

        public ClipperLib.IntPoint MinXY { get; private set; }

        public ClipperLib.IntPoint MaxXY { get; private set; }

        #region Constructors
        /// <summary>
        /// The corners start inverted (Min at int.MaxValue, Max at int.MinValue), so the first
        /// AddPoint sets both corners to that point. Until then, Width and Height are negative.
        /// </summary>
        public IntPointBoundRect()
        {
            MinXY = new ClipperLib.IntPoint(int.MaxValue, int.MaxValue);
            MaxXY = new ClipperLib.IntPoint(int.MinValue, int.MinValue);
        }

        /// <summary>
        /// Only the first two values of each vertex (X and Y) are used, each multiplied by
        /// DoubleScaler. An empty list leaves the inverted start corners.
        /// </summary>
        public static IntPointBoundRect FromVertices(IList<IList<double>> vertices)
        {
            var result = new IntPointBoundRect();

            foreach (var vertice in vertices)
            {
                result.AddPoint(new ClipperLib.IntPoint(vertice[0] * DoubleScaler, vertice[1] * DoubleScaler));
            }

            return result;
        }

        /// <summary>
        /// The first point across all paths seeds both corners and later points widen them. If
        /// every path is empty, MinXY and MaxXY stay at their default values.
        /// </summary>
        public IntPointBoundRect(List<List<ClipperLib.IntPoint>> paths)
        {
            bool inited = false;

            foreach (var path in paths)
            {
                foreach (var pnt in path)
                {
                    if (!inited)
                    {
                        MinXY = new ClipperLib.IntPoint(pnt.X, pnt.Y);
                        MaxXY = MinXY;
                        inited = true;
                    }
                    else
                    {
                        AddPoint(pnt);
                    }
                }
            }

        }

        public IntPointBoundRect(int minX, int minY, int maxX, int maxY)
        {
            MinXY = new ClipperLib.IntPoint(minX, minY);
            MaxXY = new ClipperLib.IntPoint(maxX, maxY);
        }

        public IntPointBoundRect(double minX, double minY, double maxX, double maxY)
        {
            MinXY = new ClipperLib.IntPoint(minX, minY);
            MaxXY = new ClipperLib.IntPoint(maxX, maxY);
        }
        #endregion

        #region Rect manipulators
        /// <summary>
        /// Edges are compared inclusively, so rectangles that only share a border or a corner count
        /// as overlapping.
        /// </summary>
        public bool HaveIntersection(IntPointBoundRect intersectWith)
        {
            // check is rectangle between outside rectangle
            if (MinXY.X > intersectWith.MaxXY.X)
                return false;

            if (MinXY.Y > intersectWith.MaxXY.Y)
                return false;

            if (MaxXY.X < intersectWith.MinXY.X)
                return false;

            if (MaxXY.Y < intersectWith.MinXY.Y)
                return false;

            return true;
        }

        /// <summary>
        /// extendBound is added to every gap test, so two rectangles up to extendBound apart on
        /// both axes still count as overlapping. For example, [0,10] and [12,20] on X pass with
        /// extendBound 2.
        /// </summary>
        public bool HaveIntersection(IntPointBoundRect intersectWith, double extendBound)
        {
            // check is rectangle between outside rectangle
            if (MinXY.X > intersectWith.MaxXY.X + extendBound)
                return false;

            if (MinXY.Y > intersectWith.MaxXY.Y + extendBound)
                return false;

            if (extendBound + MaxXY.X < intersectWith.MinXY.X)
                return false;

            if (extendBound + MaxXY.Y < intersectWith.MinXY.Y)
                return false;

            return true;
        }

        /// <summary>
        /// Works like a union with a single point. On the inverted start state this sets both
        /// corners to the point.
        /// </summary>
        public void AddPoint(ClipperLib.IntPoint point)
        {
            MinXY = new ClipperLib.IntPoint(System.Math.Min(MinXY.X, point.X), System.Math.Min(MinXY.Y, point.Y));
            MaxXY = new ClipperLib.IntPoint(System.Math.Max(MaxXY.X, point.X), System.Math.Max(MaxXY.Y, point.Y));
        }

        public void AddBoundRect(IntPointBoundRect rect)
        {
            MinXY = new ClipperLib.IntPoint(System.Math.Min(MinXY.X, rect.MinXY.X), System.Math.Min(MinXY.Y, rect.MinXY.Y));
            MaxXY = new ClipperLib.IntPoint(System.Math.Max(MaxXY.X, rect.MaxXY.X), System.Math.Max(MaxXY.Y, rect.MaxXY.Y));
        }

        /// <summary>
        /// Works in mils between the two coordinate conversions. The steps are: pad each side by
        /// bordersOffset × size, grow to the minimum width and height around the centre, shift by
        /// the offsets, convert back, then clamp to externalLimits when these are given.
        /// </summary>
        public IntPointBoundRect ToDisplayRect(PCB.CoordRect externalLimits, double bordersOffset, double xoffset, double yoffset,
                                               double minWidthMills, double minHeightMills)
        {
            double minX = EDP.Utils.CoordToMils((int)MinXY.X);
            double maxX = EDP.Utils.CoordToMils((int)MaxXY.X);
            double minY = EDP.Utils.CoordToMils((int)MinXY.Y);
            double maxY = EDP.Utils.CoordToMils((int)MaxXY.Y);

            double sizeX = maxX - minX;
            double sizeY = maxY - minY;

            // bordersOffset is a fraction of the size on each side. A 10 mil width with 0.1
            // becomes 12 mils, from minX - 1 to maxX + 1.
            minX -= sizeX*bordersOffset;
            maxX += sizeX*bordersOffset;
            minY -= sizeY*bordersOffset;
            maxY += sizeY*bordersOffset;

            // Padding happens before this check, so the minimum size applies to the padded width.
            // For example, 12 mils with a 20 mil minimum gives delta 8 and adds 4 on each side,
            // keeping the centre.
            if (maxX - minX < minWidthMills)
            {
                double delta = minWidthMills - (maxX - minX);
                maxX += delta*0.5;
                minX -= delta*0.5;
            }

            if (maxY - minY < minHeightMills)
            {
                double delta = minHeightMills - (maxY - minY);
                maxY += delta*0.5;
                minY -= delta*0.5;
            }

            minX += xoffset;
            maxX += xoffset;
            minY += yoffset;
            maxY += yoffset;

            int intMinX = EDP.Utils.MilsToCoord(minX);
            int intMaxX = EDP.Utils.MilsToCoord(maxX);
            int intMinY = EDP.Utils.MilsToCoord(minY);
            int intMaxY = EDP.Utils.MilsToCoord(maxY);

            // Clamping happens after the int conversion and offsets. A null limit leaves the
            // rectangle as computed.
            if (externalLimits != null)
            {
                intMinX = System.Math.Max(intMinX, externalLimits.Left);
                intMaxX = System.Math.Min(intMaxX, externalLimits.Right);
                intMinY = System.Math.Max(intMinY, externalLimits.Bottom);
                intMaxY = System.Math.Min(intMaxY, externalLimits.Top);
            }

            return new IntPointBoundRect(intMinX, intMinY, intMaxX, intMaxY);
        }

        /// <summary>
        /// These are computed from the corners, so they are negative on a rectangle still in its
        /// inverted start state.
        /// </summary>
        public double Width
        {
            get { return MaxXY.X - MinXY.X; }
        }

        public double Height
        {
            get { return MaxXY.Y - MinXY.Y; }
        }

        /// <summary>
        /// From zero to 1. Return 0 if no rectangles intersection, 1 if this rectangles is same, and 0.5 if square with
        /// another rectangle is the same as square of rectangle for witch we call this method.
        /// </summary>
        public double GetIntersectionCoeff(IntPointBoundRect withRect, double extendBound)
        {
            if (!HaveIntersection(withRect, extendBound))
                return 0.0;

            // The denominator is the smaller width times the smaller height, each widened by 2 ×
            // extendBound. A rectangle fully inside a larger one therefore scores 1. For example,
            // [2,4]² inside [0,10]² gives 2 × 2 / (2 × 2) = 1.
            double intersectionWidth = System.Math.Min(Width, withRect.Width) + 2.0 * extendBound;

            if (intersectionWidth < Double.Epsilon)
                return 0.0;

            double intersectionHeight = System.Math.Min(Height, withRect.Height) + 2.0*extendBound;

            if (intersectionHeight < Double.Epsilon)
                return 0.0;

            // The numerator is the actual overlap on each axis plus one extendBound. For [0,10]²
            // against [5,15]² with extendBound 0, this gives 5 × 5 = 25, over a denominator of 10
            // × 10, so the result is 0.25.
            double interceptionKoeffWrite = (System.Math.Min(MaxXY.X, withRect.MaxXY.X) - System.Math.Max(MinXY.X, withRect.MinXY.X) + extendBound);
            double interceptionKoeffHeight =
               (System.Math.Min(MaxXY.Y, withRect.MaxXY.Y) - System.Math.Max(MinXY.Y, withRect.MinXY.Y) + extendBound);

            return interceptionKoeffWrite * interceptionKoeffHeight / (intersectionWidth * intersectionHeight);
        }

        /// <summary>
        /// All four comparisons are inclusive, so points on the border are contained.
        /// </summary>
        public bool Contains(ClipperLib.IntPoint point)
        {
            return point.X >= MinXY.X && point.X <= MaxXY.X &&
                   point.Y >= MinXY.Y && point.Y <= MaxXY.Y;
        }
        #endregion
    }
}
