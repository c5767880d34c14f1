/*
 * Keeps an axis-aligned bounding rectangle over integer coordinates as four long bounds that are
 * inclusive on every side. Reset puts the bounds into an inverted empty state. The path
 * constructors, AddPoint and AddBoundRect grow the rect point by point or rect by rect, and Expand
 * moves every side by a fixed amount. HaveIntersection, GetIntersectionCoeff and Contains test it
 * against other rects or points. ToDisplayRect turns the bounds into mils, pads and widens them
 * for display, shifts them, converts them back and clips them to optional outer limits.
 */
using System;
using System.Collections.Generic;
using ClipperLib;
using EDP;
using PCB;

namespace PDNAnalyzer.DataModel.Primitives
{
    public class IntPointBoundRect
    {
        #region Members
        public long MinX { get; private set; }
        public long MinY { get; private set; }
        
        public long MaxX { get; private set; }
        public long MaxY { get; private set; }
        #endregion


        /// <summary>
        /// Putting Min at Int64.MaxValue and Max at Int64.MinValue marks an empty rect, because any
        /// first point is below every Min and above every Max and so sets all four bounds at once.
        /// Example: after Reset, AddPoint(3, -2) gives MinX = MaxX = 3 and MinY = MaxY = -2.
        /// </summary>
        public void Reset()
        {
            MinX = Int64.MaxValue;
            MinY = Int64.MaxValue;
            MaxX = Int64.MinValue;
            MaxY = Int64.MinValue;
        }

        public IntPointBoundRect()
        {
            Reset();
        }

        /// <summary>
        /// Scans every point of every path against the bounds left by Reset. With no paths, or only
        /// empty ones, the rect stays in the empty Reset state.
        /// </summary>
        public IntPointBoundRect(List<List<IntPoint>> paths)
        {
            Reset();

            for (int i = 0; i < paths.Count; i++)
            {
                for (int j = 0; j < paths[i].Count; j++)
                {
                    var pt = paths[i][j];

                    if (pt.X < this.MinX)
                        this.MinX = pt.X;
                    if (pt.Y < this.MinY)
                        this.MinY = pt.Y;
                    
                    if (pt.X > this.MaxX)
                        this.MaxX = pt.X;
                    if (pt.Y > this.MaxY)
                        this.MaxY = pt.Y;
                }
            }
        }

        /// <summary>
        /// Wraps the single path in a one-element list so the multi-path scan does the work.
        /// </summary>
        public IntPointBoundRect(List<IntPoint> path) : this(new List<List<IntPoint>>() { path })
        {

        }

        public IntPointBoundRect(int minX, int minY, int maxX, int maxY)
        {
            this.MinX = minX;
            this.MinY = minY;

            this.MaxX = maxX;
            this.MaxY = maxY;
        }

        /// <summary>
        /// The casts to long truncate toward zero, so -1.7 and 2.9 become -1 and 2; fractional
        /// bounds are not rounded outward.
        /// </summary>
        public IntPointBoundRect(double minX, double minY, double maxX, double maxY)
        {
            this.MinX = (long)minX;
            this.MinY = (long)minY;

            this.MaxX = (long)maxX;
            this.MaxY = (long)maxY;
        }

        /// <summary>
        /// Bounds are compared inclusively, so rects that only share an edge or corner count as
        /// intersecting: X ranges [0,5] and [5,10] pass every test. It returns false as soon as one
        /// axis shows a gap.
        /// </summary>
        public bool HaveIntersection(IntPointBoundRect intersectWith)
        {
            if (this.MinX > intersectWith.MaxX)
                return false;
            if (this.MinY > intersectWith.MaxY)
                return false;
            if (this.MaxX < intersectWith.MinX)
                return false;
            if (this.MaxY < intersectWith.MinY)
                return false;

            return true;
        }

        /// <summary>
        /// Each test widens the other rect by extendBound on the side being checked, and with
        /// extendBound 0 it matches the overload above. Example: this.MinX = 12, other MaxX = 10,
        /// extendBound 3 gives 12 &gt; 13, which is false, so the X gap of 2 is bridged.
        /// </summary>
        public bool HaveIntersection(IntPointBoundRect intersectWith, double extendBound)
        {
            if (this.MinX > intersectWith.MaxX + extendBound)
                return false;
            if (this.MinY > intersectWith.MaxY + extendBound)
                return false;
            if (extendBound + this.MaxX < intersectWith.MinX)
                return false;
            if (extendBound + this.MaxY < intersectWith.MinY)
                return false;

            return true;
        }

        /// <summary>
        /// Only moves a bound outward, so the rect never shrinks here; on an empty rect the first
        /// point sets all four bounds.
        /// </summary>
        public void AddPoint(long x, long y)
        {
            if (x < this.MinX)
                this.MinX = x;
            if (y < this.MinY)
                this.MinY = y;

            if (x > this.MaxX)
                this.MaxX = x;
            if (y > this.MaxY)
                this.MaxY = y;
        }

        public void AddBoundRect(IntPointBoundRect rect)
        {
            // Comparing Min with Min and Max with Max makes an empty rect a no-op, since its Max and Min values lie
            // outside every real range.
            if (rect.MinX < this.MinX)
                this.MinX = rect.MinX;
            if (rect.MinY < this.MinY)
                this.MinY = rect.MinY;
            if (rect.MaxX > this.MaxX)
                this.MaxX = rect.MaxX;
            if (rect.MaxY > this.MaxY)
                this.MaxY = rect.MaxY;
        }

        /// <summary>
        /// Moves every side outward by expansion. A negative value shrinks the rect, and one below
        /// minus half the width or height leaves Min above Max on that axis.
        /// </summary>
        public void Expand(long expansion)
        {
            this.MinX -= expansion;
            this.MinY -= expansion;

            this.MaxX += expansion;
            this.MaxY += expansion;
        }

        /// <summary>
        /// Steps run in this order: convert to mils, pad by a fraction of the size, enforce the
        /// minimum size, shift, convert back, clip. Because the offsets come after sizing they move
        /// the rect without resizing it, and because clipping comes last the result can end up
        /// smaller than the minimum size.
        /// </summary>
        public IntPointBoundRect ToDisplayRect(CoordRect externalLimits, double bordersOffset, double xoffset, double yoffset, double minWidthMills, double minHeightMills)
        {
            double minX = EDP.Utils.CoordToMils((int)this.MinX);
            double maxX = EDP.Utils.CoordToMils((int)this.MaxX);
            double minY = EDP.Utils.CoordToMils((int)this.MinY);
            double maxY = EDP.Utils.CoordToMils((int)this.MaxY);

            double width = maxX - minX, height = maxY - minY;

            // bordersOffset is a fraction of the current size added on each side. Example: width
            // 100 mils with 0.1 adds 10 on each side, giving 120.
            minX -= width * bordersOffset;
            maxX += width * bordersOffset;
            minY -= height * bordersOffset;
            maxY += height * bordersOffset;

            // A span below the minimum grows by half the shortfall on each side, so it stays
            // centred. Example: 120 mils against a minimum of 200 adds 40 on each side.
            if (maxX - minX < minWidthMills)
            {
                double difference = minWidthMills - (maxX - minX);
                maxX += difference * 0.5;
                minX -= difference * 0.5;
            }

            if (maxY - minY < minHeightMills)
            {
                double difference = minHeightMills - (maxY - minY);
                maxY += difference * 0.5;
                minY -= difference * 0.5;
            }

            minX += xoffset;
            maxX += xoffset;
            minY += yoffset;
            maxY += yoffset;

            var resultMinX = EDP.Utils.MilsToCoord(minX);
            var resultMaxX = EDP.Utils.MilsToCoord(maxX);
            var resultMinY = EDP.Utils.MilsToCoord(minY);
            var resultMaxY = EDP.Utils.MilsToCoord(maxY);

            // Left and Bottom act as lower limits and Right and Top as upper limits, so the Y axis
            // is taken to grow from Bottom toward Top.
            if (externalLimits != null)
            {
                resultMinX = Math.Max(resultMinX, externalLimits.Left);
                resultMaxX = Math.Min(resultMaxX, externalLimits.Right);
                resultMinY = Math.Max(resultMinY, externalLimits.Bottom);
                resultMaxY = Math.Min(resultMaxY, externalLimits.Top);
            }

            return new IntPointBoundRect(resultMinX, resultMinY, resultMaxX, resultMaxY);
        }

        public double Width
        {
            get
            {
                return this.MaxX - this.MinX;
            }
        }

        public double Height
        {
            get
            {
                return this.MaxY - this.MinY;
            }
        }

        /// <summary>
        /// Divides the overlap area, with each side extended once by extendBound, by an area built
        /// from the smaller width and height, each extended twice. Example with extendBound 0:
        /// [0,10]x[0,10] against [5,20]x[5,20] gives 5*5 / (10*10) = 0.25, and a rect that lies
        /// inside the other on both axes gives 1.0. It returns 0 when there is no intersection, or
        /// when a zero-size rect with extendBound 0 makes a divisor dimension fall below
        /// double.Epsilon.
        /// </summary>
        public double GetIntersectionCoeff(IntPointBoundRect withRect, double extendBound) // extends asymmetrically!!!
        {
            if (this.HaveIntersection(withRect, extendBound) == false)
                return 0.0;

            double bernshteinIntersectionWidth = Math.Min(this.Width, withRect.Width) + 2 * extendBound;

            if (bernshteinIntersectionWidth < double.Epsilon)
                return 0.0;

            double bernshteinIntersectionHeight = Math.Min(this.Height, withRect.Height) + 2 * extendBound;

            if (bernshteinIntersectionHeight < double.Epsilon)
                return 0.0;

            double totalIntersectionWidth = Math.Min(this.MaxX, withRect.MaxX) - Math.Max(this.MinX, withRect.MinX) + extendBound;
            double totalIntersectionHeight = Math.Min(this.MaxY, withRect.MaxY) - Math.Max(this.MinY, withRect.MinY) + extendBound;

            return totalIntersectionWidth * totalIntersectionHeight / (bernshteinIntersectionWidth * bernshteinIntersectionHeight);
        }

        /// <summary>
        /// Inclusive on all four sides, so points on the border count as inside.
        /// </summary>
        public bool Contains(IntPoint point)
        {
            return (point.X >= this.MinX && point.X <= this.MaxX && point.Y >= this.MinY && point.Y <= this.MaxY);
        }
    }
}
