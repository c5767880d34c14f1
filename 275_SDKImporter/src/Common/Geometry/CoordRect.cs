/*
 * Axis-aligned rectangle with Top as the larger Y, used to build bounding boxes. A new rect starts
 * in a sentinel "undefined" state that IsUndefined detects. The first Extend replaces that state
 * and later calls grow the box. MoveBy and RotateBy shift it in place.
 */
using System;

namespace SDKImporter.Common.Geometry
{
    public class CoordRect
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }

        /// <summary>
        /// Sentinel state: Width and Height are infinite until the first Extend.
        /// </summary>
        public CoordRect()
        {
            Left = double.MinValue;
            Right = double.MaxValue;
            Top = double.MaxValue;
            Bottom = double.MinValue;
        }

        public CoordRect(double left, double right, double top, double bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public double Width => Math.Abs(Left - Right);
        public double Height => Math.Abs(Top - Bottom);

        public bool IsUndefined()
        {
            return (Left == double.MinValue) && (Right == double.MaxValue) && (Top == double.MaxValue) && (Bottom == double.MinValue);
        }

        /// <summary>
        /// After the first call, each edge takes the outer of the two values.
        /// </summary>
        public void Extend(double left, double right, double top, double bottom)
        {
            if (IsUndefined())
            {
                Left = left;
                Right = right;
                Top = top;
                Bottom = bottom;
            }
            else
            {
                Left = Math.Min(Left, left);
                Right = Math.Max(Right, right);
                Top = Math.Max(Top, top);
                Bottom = Math.Min(Bottom, bottom);
            }
        }

        /// <summary>
        /// An undefined rect is skipped, so empty shapes leave the bounds unchanged.
        /// </summary>
        public void Extend(CoordRect rect)
        {
            if (!rect.IsUndefined())
            {
                Extend(rect.Left, rect.Right, rect.Top, rect.Bottom);
            }
        }

        public void MoveBy(double x, double y)
        {
            Left += x;
            Right += x;
            Top += y;
            Bottom += y;
        }

        public bool IsCrossed(CoordRect rect)
        {
            return (Bottom > rect.Top) ||
                   (Top < rect.Bottom) ||
                   (Right < rect.Left) ||
                   (Left > rect.Right);
        }

        /// <summary>
        /// Points lying on an edge count as inside.
        /// </summary>
        public bool IsIncluded(CoordPoint point)
        {
            return (point.X <= Right && point.X >= Left &&
                    point.Y <= Top && point.Y >= Bottom);
        }

        /// <summary>
        /// The box moves so its center follows the rotation, with the offset rounded by
        /// RotatePoint.
        /// </summary>
        public void RotateBy(CoordPoint center, double angle)
        {
            CoordPoint rectCenter = new ((Right + Left) / 2, (Top + Bottom) / 2);
            double pointX = rectCenter.X;
            double pointY = rectCenter.Y;
            GeometryUtils.RotatePoint(center.X, center.Y, angle, ref pointX, ref pointY);
            CoordPoint rectCenterNew = new (pointX, pointY);
            double moveX = rectCenterNew.X - rectCenter.X;
            double moveY = rectCenterNew.Y - rectCenter.Y;
            Left += moveX;
            Right += moveX;
            Top += moveY;
            Bottom += moveY;

            // Only exactly 90 or 270 swap width and height; other angles keep the size. Example:
            // 0..4 by 0..2 turned 90 about the origin first moves to -3..1 by 1..3. Rotating the
            // corners about (-1,2) then gives Left -2, Right 0, Bottom 0, Top 4.
            if ((angle == 90) || (angle == 270))
            {
                double newTop = Top;
                double newBottom = Bottom;
                double newLeft = Left;
                double newRight = Right;

                GeometryUtils.RotatePoint(rectCenterNew.X, rectCenterNew.Y, 90, ref newRight, ref newTop);
                GeometryUtils.RotatePoint(rectCenterNew.X, rectCenterNew.Y, 90, ref newLeft, ref newBottom);
                Top = newTop;
                Left = newRight;
                Bottom = newBottom;
                Right = newLeft;
            }
        }
    }
}
