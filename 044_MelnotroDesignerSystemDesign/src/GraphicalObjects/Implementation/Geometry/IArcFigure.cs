/*
 * Mutable arc geometry: two extreme points, a middle and a center point, radius, start and end
 * angles and a clockwise flag.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    public interface IArcFigure
    {
        Point ExtremePoint1 { get; set; }

        Point ExtremePoint2 { get; set; }

        Point MiddlePoint { get; set; }
        
        Point CenterPoint { get; set; }

        double Radius { get; set; }

        double StartAngle { get; set; }

        double EndAngle { get; set; }

        bool IsClockwiseAngle { get; set; }
    }
}
