/*
 * Extension and static helpers for SharpDX RawRectangleF: union, intersection, overlap and
 * containment tests, and conversion to a System.Drawing rectangle or a RectangleD. Overlap and
 * containment sort Top and Bottom before comparing them, so those two work whichever vertical edge
 * holds the smaller value. Left and Right are compared as given.
 */
using Melnotro.Dxp.Interfaces.Schematic;
using SharpDX;
using SharpDX.Mathematics.Interop;
using System;

namespace Melnotro.GeometryMaker
{
    public static class RawRectangleFHelper
    {
        public static RawRectangleF Union(RawRectangleF one, RawRectangleF two)
        {
            return new RawRectangleF
            {
                Left = Math.Min(one.Left, two.Left),
                Right = Math.Max(one.Right, two.Right),
                Top = Math.Min(one.Top, two.Top),
                Bottom = Math.Max(one.Bottom, two.Bottom)
            };
        }

        /// <summary>
        /// When the rectangles do not overlap, the result has Left greater than Right or Top
        /// greater than Bottom.
        /// </summary>
        public static RawRectangleF Intersect(RawRectangleF one, RawRectangleF two)
        {
            return new RawRectangleF
            {
                Left = Math.Max(one.Left, two.Left),
                Right = Math.Min(one.Right, two.Right),
                Top = Math.Max(one.Top, two.Top),
                Bottom = Math.Min(one.Bottom, two.Bottom)
            };
        }

        public static bool IsIntersect(
            this RawRectangleF one,
            RawRectangleF two)
        {
            // Rectangles that only touch at an edge still count as intersecting, because these
            // comparisons are strict.
            if (one.Left > two.Right || two.Left > one.Right)
            {
                return false;
            }

            var oneTop = Math.Min(one.Top, one.Bottom);
            var oneBottom = Math.Max(one.Top, one.Bottom);
            var twoTop = Math.Min(two.Top, two.Bottom);
            var twoBottom = Math.Max(two.Top, two.Bottom);

            if (oneTop > twoBottom || twoTop > oneBottom)
            {
                return false;
            }

            return true;
        }

        public static bool IsInclude(
            RawRectangleF large,
            RawRectangleF small)
        {
            // Shared edges count as included, so a rectangle includes itself.
            if (large.Left > small.Left || small.Right > large.Right)
            {
                return false;
            }

            var oneTop = Math.Min(large.Top, large.Bottom);
            var oneBottom = Math.Max(large.Top, large.Bottom);
            var twoTop = Math.Min(small.Top, small.Bottom);
            var twoBottom = Math.Max(small.Top, small.Bottom);

            if (oneTop > twoTop || oneBottom < twoBottom)
            {
                return false;
            }

            return true;
        }

        public static System.Drawing.Rectangle ToRectangle(this RawRectangleF rect)
        {
            // Edges and size are rounded separately. For example, Left 0.4 and Right 2.6 give X 0
            // and width Round(2.2) = 2.
            return new System.Drawing.Rectangle((int)Math.Round(rect.Left), (int)Math.Round(rect.Top),
                                                (int)Math.Round(rect.Right - rect.Left),
                                                (int)Math.Round(rect.Bottom - rect.Top));
        }

        public static RectangleD ToRectangleD(this RawRectangleF rect)
        {
            return new RectangleD(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public static bool CanDraw(this RawRectangleF rect)
        {
            // Abs lets inverted rectangles pass. Both sides must span more than one unit.
            return Math.Abs(rect.Right - rect.Left) > 1 && Math.Abs(rect.Top - rect.Bottom) > 1;
        }
    }
}
