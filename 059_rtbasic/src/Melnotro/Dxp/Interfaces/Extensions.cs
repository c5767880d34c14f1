/*
 * Geometry helpers for TCoordRect and TLocation, written as extension methods that return new
 * values and never change their input. Height is Top minus Bottom, so these helpers treat a larger
 * Y as higher. cEmptyCoordRect, Empty and Union work together: the sentinel has inverted bounds so
 * that Empty reports it, and Union ignores empty operands.
 */
using System;
using Basic;
using rt_basic;

namespace Melnotro.Dxp.Interfaces
{
    public static class Extensions
    {
        /// <summary>
        /// x1 and y1 are set to int.MaxValue and x2 and y2 to int.MinValue, so the bounds are
        /// inverted and Empty returns true for this value.
        /// </summary>
        public static readonly TCoordRect cEmptyCoordRect = new TCoordRect { x1 = int.MaxValue, y1 = int.MaxValue, x2 = int.MinValue, y2 = int.MinValue };

        public static int Width(this TCoordRect rect)
        {
            return rect.Right - rect.Left;
        }

        public static int Height(this TCoordRect rect)
        {
            return rect.Top - rect.Bottom;
        }

        public static TCoordRect Translate(this TCoordRect rect, int deltaX, int deltaY)
        {
            return new TCoordRect { Top = rect.Top + deltaY, Bottom = rect.Bottom + deltaY, Left = rect.Left + deltaX, Right = rect.Right + deltaX };
        }

        public static bool OverlappedWith(this TCoordRect rect, TCoordRect rect2)
        {
            // Comparisons are strict, so rectangles that only share an edge count as overlapping.
            // For example, one whose Right is 10 overlaps another whose Left is 10.
            if (rect.Left > rect2.Right || rect.Right < rect2.Left)
            {
                return false;
            }

            if (rect.Bottom > rect2.Top || rect.Top < rect2.Bottom)
            {
                return false;
            }

            return true;
        }

        public static TLocation TopLeft(this TCoordRect rect)
        {
            return new TLocation { X = rect.Left, Y = rect.Top };
        }

        public static TLocation TopRight(this TCoordRect rect)
        {
            return new TLocation { X = rect.Right, Y = rect.Top };
        }

        public static TLocation BottomLeft(this TCoordRect rect)
        {
            return new TLocation { X = rect.Left, Y = rect.Bottom };
        }

        public static TLocation BottomRight(this TCoordRect rect)
        {
            return new TLocation { X = rect.Right, Y = rect.Bottom };
        }

        public static TLocation Translate(this TLocation location, int deltaX, int deltaY)
        {
            return new TLocation { X = location.X + deltaX, Y = location.Y + deltaY };
        }

        public static bool Empty(this TCoordRect rect)
        {
            // A rectangle with zero width or height is also empty, for example one with x1 = x2 =
            // 5.
            return rect.x2 <= rect.x1 || rect.y2 <= rect.y1;
        }

        public static TCoordRect Union(this TCoordRect a, TCoordRect b)
        {
            TCoordRect result = new TCoordRect();
            
            // When both operands are empty, the result is the sentinel rather than either input.
            if (Empty(a) && Empty(b))
            {
                return cEmptyCoordRect;
            }

            // An empty operand contributes nothing: the union of an empty rectangle with
            // (0,0,10,10) is (0,0,10,10).
            if (Empty(a))
            {
                result = b;
            }
            else if (Empty(b))
            {
                result = a;
            }
            else
            {
                // Example: (0,0,10,10) combined with (5,5,20,20) gives (0,0,20,20).
                result.x1 = Math.Min(a.x1, b.x1);
                result.y1 = Math.Min(a.y1, b.y1);
                result.x2 = Math.Max(a.x2, b.x2);
                result.y2 = Math.Max(a.y2, b.y2);
            }

            return result;
        }

        public static TCoordRect CreateCoordRect(int x1, int y1, int x2, int y2)
        {
            return new TCoordRect {x1 = x1, y1 = y1, x2 = x2, y2 = y2};
        }
    }
}
