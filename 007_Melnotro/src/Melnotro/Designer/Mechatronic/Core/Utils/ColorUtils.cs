using Melnotro.Designer.Mechatronic.Contracts;
using System.Drawing;

namespace Melnotro.Designer.Mechatronic.Core.Utils;

/// <summary>
///     Utility methods for colors.
/// </summary>
public static class ColorUtils
{
    /// <summary>
    /// Default per-channel tolerance, in 0 to 255 units, for the closeness checks below.
    /// </summary>
    public const byte ColorChannelEpsilon = 2;

    /// <summary>
    ///     Default copper-like color.
    /// </summary>
    public static Color DefaultCopperColor => GetColorFromRgb(DefaultCopperColorUint);

    /// <summary>
    /// Stored in the swapped layout read by GetColorFromRgb, so its top byte is ignored.
    /// </summary>
    public static uint DefaultCopperColorUint => 0xFF50C0E0;

    /// <summary>
    ///     Default solder mask-like color.
    /// </summary>
    public static Color DefaultSolderColor => GetColorFromArgb(DefaultSolderColorUint);

    public static uint DefaultSolderColorUint => 0xCC634A33;

    public static Color DefaultLayerFallbackColor => Color.White;

    /// <summary>
    ///     Gets opaque color from RGB color value, ignoring alpha channel (if present).
    /// </summary>
    /// <see
    ///     href="https://learn.microsoft.com/en-us/dotnet/api/system.drawing.color.fromargb?view=net-6.0#system-drawing-color-fromargb(system-int32)" />
    public static Color GetColorFromRgb(uint color, byte opacity = 255)
    {
        // FromArgb(int) splits the bytes as A, R, G, B and the next line swaps red and blue, e.g.
        // 0x00112233 gives R=0x33, G=0x22, B=0x11 with alpha from opacity.
        var editorColor = Color.FromArgb((int)color);
        return Color.FromArgb(opacity, editorColor.B, editorColor.G, editorColor.R);
    }

    /// <summary>
    ///     Gets correct color from ARGB color value.
    /// </summary>
    /// <see
    ///     href="https://learn.microsoft.com/en-us/dotnet/api/system.drawing.color.fromargb?view=net-6.0#system-drawing-color-fromargb(system-int32)" />
    public static Color GetColorFromArgb(uint color)
    {
        var editorColor = Color.FromArgb((int)color);
        // Same red and blue swap as GetColorFromRgb, but the top byte is kept as alpha.
        return Color.FromArgb(editorColor.A, editorColor.B, editorColor.G, editorColor.R);
    }

    /// <summary>
    ///     Gets BGR color value from ARGB color.
    /// </summary>
    public static int GetColorAdFormat(Color color)
    {
        // Swaps red and blue back, so a colour from GetColorFromArgb round-trips to its original
        // value.
        return Color.FromArgb(color.A, color.B, color.G, color.R).ToArgb();
    }

    public static bool AreRgbColorsClose(uint color1, uint color2, int epsilon = ColorChannelEpsilon)
    {
        var col1 = GetColorFromRgb(color1);
        var col2 = GetColorFromRgb(color2);
        // Both colours are forced opaque, so the alpha comparison in AreArgbColorsClose always
        // passes here.
        return AreArgbColorsClose(col1, col2, epsilon);
    }

    public static bool AreArgbColorsClose(Color color1, Color color2, int epsilon = ColorChannelEpsilon)
    {
        // Every channel, alpha included, must be within epsilon for the colours to count as close.
        return MathUtilities.AreClose(color1.R, color2.R, epsilon)
               && MathUtilities.AreClose(color1.G, color2.G, epsilon)
               && MathUtilities.AreClose(color1.B, color2.B, epsilon)
               && MathUtilities.AreClose(color1.A, color2.A, epsilon);
    }
}
