/*
 * Packs a WPF Color into a 32-bit ARGB uint, alpha in the highest byte and blue in the lowest, and
 * splits such a uint back into a Color.
 */
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;

public static class ColorConverter
{
    public static uint ConvertTo(Color color)
    {
        // Example: A=255, R=255, G=0, B=0 gives 0xFFFF0000.
        return (uint)(color.A << 24 | color.R << 16 | color.G << 8 | color.B);
    }

    public static Color ConvertFrom(uint color)
    {
        var a = (byte)(color >> 24);
        var r = (byte)(color >> 16);
        var g = (byte)(color >> 8);
        var b = (byte)(color);

        return Color.FromArgb(a, r, g, b);
    }
}
