using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// Moving the center moves the whole arc: every point is shifted by the same offset, the
    /// radius and the angles stay.
    /// </summary>
    public class CenterPointEditStrategy : IControlPointEditStrategy
    {
        public void EditPoint(IArcFigure arc, Point point)
        {
            Vector offset = point - arc.CenterPoint;
            arc.CenterPoint = point;
            arc.ExtremePoint1 += offset;
            arc.ExtremePoint2 += offset;
            arc.MiddlePoint += offset;
        }
    }
}
