/*
 * Maps between WPF coordinates and the integer grid of AStarMinimumCornersSearch: a grid index is
 * the offset from the margin divided by the grid size and rounded, and converting back multiplies
 * and adds the margin again. ConvertRectTo snaps a rectangle to the grid so that its best-fitting
 * corner stays closest to a reference point while the rounded cell width and height are kept.
 */
using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;

// ReSharper disable once CheckNamespace
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    public class AStarPointConverter: IPathAlgorithmPointConverter<AStarMinimumCornersSearch.Point>
    {
        private readonly Point margins;
        private readonly double gridSize;

        public AStarPointConverter(double gridSize, Point margins)
        {
            this.margins = margins;
            this.gridSize = gridSize;
        }

        /// <summary>
        /// Math.Round sends halves to the even integer; with gridSize 10 and margin 5, x = 37 gives
        /// 3.2 and so index 3.
        /// </summary>
        private int ToInt(double value, double margin)
        {
            return (int)Math.Round((value - margin) / gridSize, 0);
        }

        public AStarMinimumCornersSearch.Point ConvertTo(Point point)
        {
            return new AStarMinimumCornersSearch.Point(ToInt(point.X, margins.X), ToInt(point.Y, margins.Y));
        }

        /// <summary>
        /// Snaps all four corners, converts each back and measures with SquareDistanceTo how far it
        /// lies from origin, or from that same corner when origin is null. The corner with the
        /// smallest value anchors the result and the opposite corner is derived from it with w and
        /// h, so the rectangle keeps its rounded size even when corners round differently.
        /// </summary>
        public (AStarMinimumCornersSearch.Point, AStarMinimumCornersSearch.Point) ConvertRectTo(Point topLeft, Point bottomRight, Point? origin)
        {
            Point topRight = new Point(bottomRight.X, topLeft.Y);
            Point bottomLeft = new Point(topLeft.X, bottomRight.Y);

            AStarMinimumCornersSearch.Point topLeftP = ConvertTo(topLeft);
            AStarMinimumCornersSearch.Point topRightP = ConvertTo(topRight);
            AStarMinimumCornersSearch.Point bottomLeftP = ConvertTo(bottomLeft);
            AStarMinimumCornersSearch.Point bottomRightP = ConvertTo(bottomRight);

            var d1 = ConvertBack(topLeftP).SquareDistanceTo(origin ?? topLeft);
            var d2 = ConvertBack(topRightP).SquareDistanceTo(origin ?? topRight);
            var d3 = ConvertBack(bottomLeftP).SquareDistanceTo(origin ?? bottomLeft);
            var d4 = ConvertBack(bottomRightP).SquareDistanceTo(origin ?? bottomRight);

            var min = Math.Min(Math.Min(d1, d2), Math.Min(d3, d4));
            
            var w = (int)Math.Round((topRight.X - topLeft.X) / gridSize);
            // Computed as top minus bottom, so subtracting h from a top row reaches the bottom
            // row: top 0, bottom 30 and gridSize 10 give h = -3, and 0 - (-3) = 3.
            var h = (int)Math.Round((topLeft.Y - bottomLeft.Y) / gridSize);

            if (min == d1)
            {
                // top left,   bottom right
                return (topLeftP, new AStarMinimumCornersSearch.Point(topLeftP.X + w, topLeftP.Y - h));
            }
            else if (min == d2)
            {
                // top right,  bottom left
                return (new AStarMinimumCornersSearch.Point(topRightP.X - w, topRightP.Y), new AStarMinimumCornersSearch.Point(topRightP.X, topRightP.Y - h));
            }
            else if (min == d3)
            {
                // bottom left, top right
                return (new AStarMinimumCornersSearch.Point(bottomLeftP.X, bottomLeftP.Y + h),  new AStarMinimumCornersSearch.Point(bottomLeftP.X + w, bottomLeftP.Y));
            }
            else if (min == d4)
            {
                // bottom right, top left
                return (new AStarMinimumCornersSearch.Point(bottomRightP.X - w, bottomRightP.Y + h), bottomRightP);
            }
            else
            {
                // default case: top left, bottom right
                return (topLeftP, bottomRightP);
            }
        }

        public Point ConvertBack(AStarMinimumCornersSearch.Point point)
        {
            // Inverse of ConvertTo up to rounding: index 3 with gridSize 10 and margin 5 gives 35.
            return new Point(point.X * gridSize + margins.X, point.Y * gridSize + margins.Y);
        }
    }
}
