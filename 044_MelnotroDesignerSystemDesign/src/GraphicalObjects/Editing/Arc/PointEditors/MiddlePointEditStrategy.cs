using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// Moving the middle point changes the radius: the center and the angles stay, the radius is
    /// the point's distance from the center, and the extreme and middle points go to the new
    /// circle at their angles (the middle point halfway along the arc).
    /// A straight arc (or one without a radius) is bent through the point instead.
    /// </summary>
    public class MiddlePointEditStrategy : IControlPointEditStrategy
    {
        public void EditPoint(IArcFigure arc, Point point)
        {
            if (!ArcGeometryHelper.HasCircle(arc))
            {
                ArcGeometryHelper.FitThroughPoint(arc, point);
                return;
            }

            arc.Radius = (point - arc.CenterPoint).Length;
            arc.ExtremePoint1 = ArcGeometryHelper.GetPointByAngle(arc, arc.StartAngle);
            arc.ExtremePoint2 = ArcGeometryHelper.GetPointByAngle(arc, arc.EndAngle);
            ArcGeometryHelper.UpdateMiddlePoint(arc);
        }
    }
}
