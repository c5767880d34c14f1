using System.Windows.Media;

namespace Melnotro.PCB.Dialogs.Common.Helpers
{
    /// <summary>
    /// The PCB editor's colours (red in the low byte, blue in the third, as the host stores them)
    /// and WPF colours, both ways.
    /// </summary>
    public static class ColorUtils
    {
        public static Color PcbColorToColor(int pcbColor)
            => Color.FromRgb((byte)(pcbColor & 0xFF), (byte)((pcbColor >> 8) & 0xFF), (byte)((pcbColor >> 16) & 0xFF));

        public static int ColorToPcbColor(Color color) => color.R | (color.G << 8) | (color.B << 16);
    }
}
