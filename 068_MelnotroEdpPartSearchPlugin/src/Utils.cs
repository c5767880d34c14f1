/*
 * Converts a WPF media color to a System.Drawing color, copying the alpha, red, green and blue
 * channels unchanged.
 */
using System.Drawing;
using Melnotro.Edp.PartSearch.Engine.DxpServerSdk;

namespace Melnotro.Edp.PartSearch.Plugin
{
    internal static class Utils
    {
        public static Color ConvertColor(System.Windows.Media.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
