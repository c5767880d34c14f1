// The drawing designer's own region outline segment, which no file of the tree held: written from its callers in this part
// (a segment starts at its point; an arc runs about its center with its radius and angles in degrees).
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class DrawingPolySegment
    {
        public PolySegmentKind Kind { get; set; }

        public Point Point { get; set; }

        public Point Center { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }
    }
}
