/*
 * Color helpers for packed 0x00BBGGRR values: one blends a color toward a background color, and
 * the other resolves values flagged by the high bit through system colors.
 */
namespace SimView
{
    public static class PainterFunctions
    {
        public static uint ModifyColor(int percent, uint color, uint backGroundColor)
        {
            byte GetRValue(uint rgb)
            {
                return (byte)(rgb & 0xFF);
            }

            byte GetGValue(uint rgb)
            {
                return (byte)((rgb >> 8) & 0xFF);
            }

            byte GetBValue(uint rgb)
            {
                return (byte)((rgb >> 16) & 0xFF);
            }

            uint RGB(byte r, byte g, byte b)
            {
                return (uint)(r | (g << 8) | (b << 16));
            }
            byte r2, g2, b2, r1, g1, b1;
            r2 = GetRValue(color);
            b2 = GetBValue(color);
            g2 = GetGValue(color);
            r1 = GetRValue(backGroundColor);
            b1 = GetBValue(backGroundColor);
            g1 = GetGValue(backGroundColor);
            // Each channel moves percent of the way toward the background: percent 50 with red 200
            // over background red 100 gives 200 + (-100*50/100) = 150; percent 0 keeps the color,
            // and percent 100 yields the background.
            r2 = (byte)(r2 + ((r1 - r2) * percent / 100));
            g2 = (byte)(g2 + ((g1 - g2) * percent / 100));
            b2 = (byte)(b2 + ((b1 - b2) * percent / 100));
            return RGB(r2, g2, b2);
        }

        public static uint ColorToRGB(uint color)
        {
            // A set high bit makes the cast negative, which marks a system color; its index is the
            // low byte, passed to Win32.GetSysColor. Other values are returned unchanged.
            if ((int)color < 0)
            {
                return (uint)Win32.GetSysColor((int)color & 0xFF);
            }
            else
            {
                return color;
            }
        }
    }
}
