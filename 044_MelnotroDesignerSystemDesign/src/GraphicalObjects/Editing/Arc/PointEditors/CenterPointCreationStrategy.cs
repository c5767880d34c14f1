using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// The first point of an arc drawn from its center: every point of the arc is put there, with
    /// no radius yet. The angles (the defaults' until then) stay for the next point.
    /// </summary>
    public class CenterPointCreationStrategy : IControlPointEditStrategy
    {
        public void EditPoint(IArcFigure arc, Point point)
        {
            arc.CenterPoint = point;
            arc.ExtremePoint1 = point;
            arc.ExtremePoint2 = point;
            arc.MiddlePoint = point;
            arc.Radius = 0;
            arc.IsClockwiseAngle = false;
        }
    }
}
