/*
 * Converts System.Drawing colors into WPF colors for drawing code.
 */
using System.Drawing;

using WpfColor = System.Windows.Media.Color;

namespace Melnotro.Designer.SdDrawing.Implementation.Extensions
{
    public static class DrawingColorExtension
    {
        /// <summary>
        /// Channels are copied unchanged, alpha included, in ARGB order.
        /// </summary>
        public static WpfColor ToWpfColor(this Color c) => WpfColor.FromArgb(c.A, c.R, c.G, c.B);
    }
}
