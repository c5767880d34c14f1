/*
 * Converts a packed uint colour into an opaque WPF Color, taking red, green and blue from the
 * first three bytes in BitConverter order.
 */
using System;
using System.Text;
using System.Windows.Media;

namespace Melnotro.Edp.UI.Utils
{
    public static class ColorUtils
    {
        public static Color PcbColorToColor(this uint pcbColor)
        {
            var bytes = BitConverter.GetBytes(pcbColor);
            // reverse byte order because of endianness
            return Color.FromArgb(255, bytes[0], bytes[1], bytes[2]);
        }
    }
}
