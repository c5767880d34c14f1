using System.Windows.Media;

namespace SIAnalyzer.UI.Helpers;

/// <summary>
/// Hands out the charts' series colours in turn from a fixed palette; a chart resets it before it
/// makes its series, so every chart starts with the same colours.
/// </summary>
public static class ChartColorHelper
{
    private static readonly Color[] Palette =
    {
        Colors.RoyalBlue, Colors.OrangeRed, Colors.ForestGreen, Colors.DarkOrchid, Colors.Goldenrod,
        Colors.DeepSkyBlue, Colors.Crimson, Colors.Teal, Colors.SaddleBrown, Colors.HotPink
    };

    private static int next;

    public static void ResetColors()
    {
        next = 0;
    }

    public static Brush GetNextColor()
    {
        var brush = new SolidColorBrush(Palette[next % Palette.Length]);
        brush.Freeze();
        next++;
        return brush;
    }
}
