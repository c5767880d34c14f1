// The drawing designer's own arc figure, which no file of the tree held: written from its callers in this part (an arc by
// its center, end points, middle point, radius and angles in degrees).
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface IArcFigure
    {
        Point CenterPoint { get; set; }
        Point ExtremePoint1 { get; set; }
        Point ExtremePoint2 { get; set; }
        Point MiddlePoint { get; set; }
        double Radius { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
    }
}
