// The drawing designer's own line style, which no file of the tree held: written from its callers in this part.
using System.Windows.Media;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class LineStyle
    {
        public LineStyle()
        {
        }

        /// <summary>
        /// A copy of another style, its thickness scaled.
        /// </summary>
        public LineStyle(LineStyle other, double thicknessScale)
        {
            Color = other.Color;
            Thickness = other.Thickness * thicknessScale;
            DashPattern = other.DashPattern;
        }

        public Color Color { get; set; } = Colors.Black;

        public double Thickness { get; set; }

        /// <summary>
        /// Dash and gap lengths in line widths; null for a solid line.
        /// </summary>
        public double[] DashPattern { get; set; }
    }
}
