/*
 * Axis-aligned bounding box in a frame where Top lies above Bottom. A new instance holds infinite
 * sentinel edges that IsUndefined recognises. Each Extend overload replaces such a box outright
 * instead of taking min and max against it, so the bounds grow from the first real point or box.
 * MoveBy and RotateBy change the edges in place, and IsCrossed and IsIncluded test against the
 * current edges.
 */
using System;

namespace KiCadLib
{
    class CoordRect
    {
        #region Properties......................................................
        public Double Left { get; set; }
        public Double Right { get; set; }
        public Double Top { get; set; }
        public Double Bottom { get; set; }
        #endregion

        #region Constructor.....................................................
        public CoordRect()
        {
            // Sentinel: the edges span the whole double range, which IsUndefined tests exactly; a
            // box set to these four values on purpose would also count as undefined.
            Left = Double.MinValue;
            Right = Double.MaxValue;
            Top = Double.MaxValue;
            Bottom = Double.MinValue;
        }

        public CoordRect (
            Double left,
            Double right,
            Double top,
            Double bottom
        )
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
        #endregion

        #region Properties......................................................
        // Width
        public Double Width
        {
            get
            {
                // Abs makes edge order irrelevant: Left 5 and Right 2 still give 3.
                return Math.Abs(Left - Right);
            }
        }

        // Height
        public Double Height
        {
            get
            {
                return Math.Abs(Top - Bottom);
            }
        }
        #endregion

        #region Public Methods..................................................
        // IsUndefined
        public Boolean IsUndefined()
        {
            return (Left == Double.MinValue && Right == Double.MaxValue &&
                Top == Double.MaxValue && Bottom == Double.MinValue);
        }

        // Extend
        public void Extend(Double left, Double right, Double top, Double bottom)
        {
            // Min and Max against the infinite sentinel would keep it, so the first call copies
            // the arguments; a fresh box extended by (0, 4, 3, 1) becomes exactly that.
            if (IsUndefined())
            {
                Left = left;
                Right = right;
                Top = top;
                Bottom = bottom;
                return;
            }

            Left = Math.Min(Left, left);
            Right = Math.Max(Right, right);
            Top = Math.Max(Top, top);
            Bottom = Math.Min(Bottom, bottom);
        }

        /// <summary>
        /// Starting undefined, Extend(1, 2) then Extend(4, -3) yields Left 1, Right 4, Top 2,
        /// Bottom -3.
        /// </summary>
        public void Extend(Double x, Double y)
        {
            if (IsUndefined())
            {
                Left = x;
                Right = x;
                Top = y;
                Bottom = y;
                return;
            }

            Left = Math.Min(Left, x);
            Right = Math.Max(Right, x);
            Top = Math.Max(Top, y);
            Bottom = Math.Min(Bottom, y);
        }

        public void Extend(CoordRect rect)
        {
            // An undefined source is skipped; otherwise its infinite edges would spread into this
            // box.
            if (!rect.IsUndefined())
            {
                Extend(rect.Left, rect.Right, rect.Top, rect.Bottom);
            }
        }

        // MoveBy
        public void MoveBy(Double x, Double y)
        {
            // Opposite edges move by the same amount, so Width and Height stay the same.
            Left += x;
            Right += x;
            Top += y;
            Bottom += y;
        }

        // IsCrossed
        public Boolean IsCrossed(CoordRect rect)
        {
            // This returns true when the boxes are apart on some axis. Top < rect.Bottom compares
            // against the other box's lower edge under the Y-up convention.
            return (Top < rect.Bottom || Bottom > rect.Top ||
                Right < rect.Left || Left > rect.Right);
        }

        // Is point included in the rect
        public Boolean IsIncluded(CoordPoint point)
        {
            // Edges count as inside, and an undefined box contains every finite point.
            return (point.X <= Right && point.X >= Left &&
                point.Y <= Top && point.Y >= Bottom);
        }

        // RotateBy
        public void RotateBy(CoordPoint center, Double angle)
        {
            // Rotate Center of CoordRect by the angle around given center
            CoordPoint rectCenter = new CoordPoint(
               (Right + Left) / 2,
               (Top + Bottom) / 2
            );
            Double x = rectCenter.X;
            Double y = rectCenter.Y;
            SDKImporter.Common.Geometry.GeometryUtils.RotatePoint(
                center.X,
                center.Y,
                angle,
                ref x,
                ref y
            );
            CoordPoint rotatedPoint = new CoordPoint(x, y);

            // Move rect to the new position
            Double moveX = rotatedPoint.X - rectCenter.X;
            Double moveY = rotatedPoint.Y - rectCenter.Y;
            Left   += moveX;
            Right  += moveX;
            Top    += moveY;
            Bottom += moveY;

            // Only exactly 90 or 270 enters here; other angles, such as 45 or 180, translate the
            // box and keep its size.
            if (angle == 90 || angle == 270)
            {
                // Swap width and height
                // https://en.wikipedia.org/wiki/Swap_(computer_programming)
                Double t = Top;
                Double b = Bottom;
                Double l = Left;
                Double r = Right;
                SDKImporter.Common.Geometry.GeometryUtils.RotatePoint(
                    rotatedPoint.X, rotatedPoint.Y, 90, ref r, ref t);
                SDKImporter.Common.Geometry.GeometryUtils.RotatePoint(
                    rotatedPoint.X, rotatedPoint.Y, 90, ref l, ref b);
                // The turned top-right corner is written to Left and Top, and the turned
                // bottom-left corner to Right and Bottom.
                Top   = t;
                Left  = r;
                Bottom= b;
                Right = l;
            }
        }
        #endregion
    }
}
