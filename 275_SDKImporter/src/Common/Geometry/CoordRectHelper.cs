/*
 * Extension helpers on CoordRect: a containment test where touching edges count as inside, and
 * width and height rounded to int.
 */
using System;

namespace SDKImporter.Common.Geometry
{
    public static class CoordRectHelper
    {
        public static bool IsRectOnOrIn(this CoordRect self, CoordRect sourceRect)
        {
            return sourceRect.Left >= self.Left &&
                   sourceRect.Bottom >= self.Bottom &&
                   sourceRect.Right <= self.Right &&
                   sourceRect.Top <= self.Top;
        }

        /// <summary>
        /// Convert.ToInt32 rounds halves to even, so a width of 2.5 gives 2; the double Width
        /// property keeps the fraction.
        /// </summary>
        public static int Width(this CoordRect coordRect)
        {
            return Convert.ToInt32(Math.Abs(coordRect.Right - coordRect.Left));
        }

        public static int Height(this CoordRect coordRect)
        {
            return Convert.ToInt32(Math.Abs(coordRect.Top - coordRect.Bottom));
        }
    }
}
