using System.Collections.Generic;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A palette of a colour picker: its main brush, the brush it shows in grayscale, and its shades.
    /// </summary>
    public class PaletteBrush
    {
        public SolidColorBrush MainBrush { get; set; }

        public SolidColorBrush GrayscaleBrush { get; set; }

        public List<Brush> Brushes { get; set; }
    }
}
