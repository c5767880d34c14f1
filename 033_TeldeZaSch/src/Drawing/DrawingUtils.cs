/*
 * Converts between System.Drawing.Color and a packed uint color with red in the lowest byte, green
 * in the second and blue in the third.
 */
using System;
using System.Drawing;

namespace TeldeZa.Sch.Drawing
{
    internal static class DrawingUtils
    {
        public static Color FromDelphiColor(uint value)
        {
            int intValue = (int)value;
            return Color.FromArgb(
                intValue & 0xFF,
                (intValue >> 8) & 0xFF,
                (intValue >> 16) & 0xFF);
        }

        public static uint ToDelphiColor(Color value)
        {
            // Example: ForestGreen (34, 139, 34) packs to 34 + 139*256 + 34*65536 = 2263842; alpha
            // is dropped, and FromDelphiColor ignores the top byte and returns an opaque color.
            return (uint)value.R + (uint)value.G * 256 + (uint)value.B * 256 * 256;
        }
    }
}
