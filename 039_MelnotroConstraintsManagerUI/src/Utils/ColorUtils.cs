/*
 * Converts colors between a packed board integer, WPF and System.Drawing colors, HSV components
 * and packed 32-bit ARGB values. Two packings coexist: the board form keeps red in the low byte,
 * while ToUInt and ToMediaColor(uint) keep blue there, so a value from one must not be passed to
 * the other.
 */
using System;
using System.Drawing;
using System.Windows.Media;
using Color = System.Windows.Media.Color;

namespace Melnotro.ConstraintsManager.UI.Utils
{
    public static class ColorUtils
    {
        public static Color PcbColorToColor(int pcbColor)
        {
            // System.Drawing reads blue from the low byte and red from bits 16–23, and the swap
            // below puts the low byte into red, so 0x0000FF gives pure red. Alpha is dropped and
            // the result is opaque.
            var color = System.Drawing.Color.FromArgb(pcbColor);
            var b = color.B;
            var r = color.R;
            var g = color.G;
            return Color.FromRgb(b, g, r);
        }
        
        public static Color PcbColorToColor(this uint pcbColor)
        {
            return PcbColorToColor((int)pcbColor);
        }

        /// <summary>
        /// Alpha is dropped here and in ToDrawingColor, so both return opaque colors.
        /// </summary>
        public static Color ToMediaColor(System.Drawing.Color color)
        {
            return Color.FromRgb(color.R, color.G, color.B);
        }

        public static System.Drawing.Color ToDrawingColor(Color color)
        {
            return System.Drawing.Color.FromArgb(color.R, color.G, color.B);
        }

        /// <summary>
        /// Hue is in degrees and picks one of six 60-degree sectors, and saturation and value are
        /// expected in 0..1. For example, hue 90, s 1 and v 1 give sector 1, fraction 0.5, p 0 and
        /// q 0.5, so GetRgb(0.5, 1, 0) yields (127, 255, 0).
        /// </summary>
        public static Color HsvToRgb(double hue, double saturation, double value)
        {
            var hueInsideInterval = (int)(Math.Floor(hue / 60) % 6);
            var fractionalPart = (hue / 60) - Math.Floor(hue / 60);

            // Interpolation and filling of object
            var p = value * (1 - saturation);
            var q = value * (1 - (fractionalPart * saturation));
            var t = value * (1 - ((1 - fractionalPart) * saturation));

            Color result;
            switch (hueInsideInterval)
            {
                case 0:
                    result = GetRgb(value, t, p);
                    break;
                case 1:
                    result = GetRgb(q, value, p);
                    break;
                case 2:
                    result = GetRgb(p, value, t);
                    break;
                case 3:
                    result = GetRgb(p, q, value);
                    break;
                case 4:
                    result = GetRgb(t, p, value);
                    break;
                case 5:
                    result = GetRgb(value, p, q);
                    break;
                // A negative hue leaves a negative remainder: -30 gives Floor -1, and -1 % 6 = -1,
                // so it ends here as opaque black.
                default:
                    result = Color.FromArgb(255, 0, 0, 0);
                    break;
            }

            return result;
        }

        public static Color GetRgb(double r, double g, double b)
        {
            return Color.FromArgb(255, (byte)(r * 255), (byte)(g * 255), (byte)(b * 255));
        }

        public static void ColorToHSV(Color color, out double hue, out double saturation, out double value)
        {
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            int min = Math.Min(color.R, Math.Min(color.G, color.B));

            // Hue comes from System.Drawing in degrees. Saturation is (max − min) / max, so R 200,
            // G 100, B 50 gives 0.75 and value 200/255.
            hue = ToDrawingColor(color).GetHue();
            saturation = max == 0 ? 0d : 1d - (1d * min / max);
            value = max / 255d;
        }

        public static uint ToUInt(this Color color)
        {
            return ((uint)color.A << 24) | ((uint)color.R << 16) | ((uint)color.G << 8) | color.B;
        }

        public static Color ToMediaColor(this uint color)
        {
            var a = (byte)(color >> 24);
            var r = (byte)(color >> 16);
            var g = (byte)(color >> 8);
            var b = (byte)(color);
            return Color.FromArgb(a, r, g, b);
        }
    }
}
