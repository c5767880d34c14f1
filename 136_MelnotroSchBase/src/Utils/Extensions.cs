using System;
using rt_basic;

namespace Melnotro.Sch.Base.Utils
{
    public static class Extensions
    {
        public static TRect MoveBy(this TRect rect, int offsetX, int offsetY)
        {
            return new TRect { Bottom = rect.Bottom + offsetY, Left = rect.Left + offsetX, Right = rect.Right + offsetX, Top = rect.Top + offsetY };
        }

        /// <summary>
        /// This grows the box outward to grid lines, which assumes Top is at least Bottom (y points
        /// up). Floor rounds toward negative infinity, so with grid 10 a negative value of -15
        /// becomes -20.
        /// </summary>
        public static TRect ExtendToGrid(this TRect rect, int gridSize)
        {
            int Floor(int value)
            {
                return value - ((value % gridSize) + gridSize) % gridSize;
            }

            int Ceil(int value)
            {
                var mod = ((value % gridSize) + gridSize) % gridSize;
                // For example, with grid 10, 23 becomes 30. For a negative value, -15 has mod 5
                // and becomes -15 + 5 = -10.
                return mod == 0 ? value : (value + (gridSize - mod));
            }

            return new TRect { Bottom = Floor(rect.Bottom), Top = Ceil(rect.Top), Left = Floor(rect.Left), Right = Ceil(rect.Right) };
        }

        /// <summary>
        /// This pulls the edges inward to grid lines. It rounds negative values the same way as
        /// ExtendToGrid.
        /// </summary>
        public static TRect ShrinkToGrid(this TRect rect, int gridSize)
        {
            int Floor(int value)
            {
                return value - ((value % gridSize) + gridSize) % gridSize;
            }

            int Ceil(int value)
            {
                var mod = ((value % gridSize) + gridSize) % gridSize;
                return mod == 0 ? value : (value + (gridSize - mod));
            }

            return new TRect { Bottom = Ceil(rect.Bottom), Top = Floor(rect.Top), Left = Ceil(rect.Left), Right = Floor(rect.Right) };
        }
        
        public static TRect SnapToGrid(this TRect rect, int gridSize)
        {
            return new TRect
            {
                Bottom = GeomUtils.SnapToGrid(rect.Bottom, gridSize),
                Top = GeomUtils.SnapToGrid(rect.Top, gridSize),
                Left = GeomUtils.SnapToGrid(rect.Left, gridSize),
                Right = GeomUtils.SnapToGrid(rect.Right, gridSize)
            };
        }

        /// <summary>
        /// Midpoints round away from zero, so 2.5 gives 3 and -2.5 gives -3, unlike the default
        /// banker's rounding, which gives 2.
        /// </summary>
        public static double RoundStd(this double a)
        {
            return Math.Round(a, MidpointRounding.AwayFromZero);
        }

        public static double RoundStd(this double a, int digits)
        {
            return Math.Round(a, digits, MidpointRounding.AwayFromZero);
        }

        public static float RoundStd(this float a)
        {
            // The float is widened to double before rounding and cast back afterwards.
            return (float)Math.Round(a, MidpointRounding.AwayFromZero);
        }
    }
}
