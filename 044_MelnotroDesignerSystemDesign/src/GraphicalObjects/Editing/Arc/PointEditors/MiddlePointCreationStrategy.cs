using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// The last point of a three-point arc: the arc is bent through it, between the extreme points
    /// already placed; on their line it stays straight.
    /// </summary>
    public class MiddlePointCreationStrategy : IControlPointEditStrategy
    {
        public void EditPoint(IArcFigure arc, Point point)
        {
            ArcGeometryHelper.FitThroughPoint(arc, point);
        }
    }
}
