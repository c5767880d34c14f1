using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// Places the first extreme point of an arc being drawn.
    /// For an arc drawn from its center (createSnapEndPoint), the point gives the radius and the
    /// start angle, and the second extreme point follows it at the sweep the arc had so far (a
    /// quarter circle when it had none), so the arc shows while the first point moves.
    /// For a three-point arc, every point of the arc is put at the point, with no radius yet.
    /// </summary>
    public class FirstExtremePointCreationStrategy : IControlPointEditStrategy
    {
        private const double DefaultSweep = 90.0;
        private readonly bool createSnapEndPoint;

        public FirstExtremePointCreationStrategy(bool createSnapEndPoint)
        {
            this.createSnapEndPoint = createSnapEndPoint;
        }

        public void EditPoint(IArcFigure arc, Point point)
        {
            if (!createSnapEndPoint)
            {
                arc.ExtremePoint1 = point;
                arc.ExtremePoint2 = point;
                arc.MiddlePoint = point;
                arc.CenterPoint = point;
                arc.Radius = 0;
                arc.IsClockwiseAngle = false;
                return;
            }

            double sweep = ArcGeometryHelper.CounterClockwiseSweep(arc.StartAngle, arc.EndAngle);
            if (sweep == 0)
                sweep = DefaultSweep;

            arc.Radius = (point - arc.CenterPoint).Length;
            arc.IsClockwiseAngle = false;
            arc.StartAngle = ArcGeometryHelper.GetAngle(arc.CenterPoint, point);
            arc.EndAngle = ArcGeometryHelper.NormalizeAngle(arc.StartAngle + sweep);
            arc.ExtremePoint1 = point;
            arc.ExtremePoint2 = ArcGeometryHelper.GetPointByAngle(arc, arc.EndAngle);
            ArcGeometryHelper.UpdateMiddlePoint(arc);
        }
    }
}
