// The drawing designer's own segment editing helper, which no file of the tree held: written from
// its callers in this part (an arc segment of a region set from the arc's points).
using System;
using System.Windows;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Implementation.Editing.Items.Geometry.Region
{
    public class SegmentWrapper
    {
        private readonly DrawingPolySegment target;
        private readonly ArcFigure arc = new ArcFigure();

        public SegmentWrapper(DrawingPolySegment target)
        {
            this.target = target;
        }

        /// <summary>
        /// Takes the arc by its end points, center and a point on it between the ends: its radius
        /// and angles follow from them.
        /// </summary>
        public void InitArcByAllArcPoints(Point extremePoint1, Point extremePoint2, Point centerPoint, Point middlePoint)
        {
            arc.ExtremePoint1 = extremePoint1;
            arc.ExtremePoint2 = extremePoint2;
            arc.CenterPoint = centerPoint;
            arc.MiddlePoint = middlePoint;
            arc.Radius = (extremePoint1 - centerPoint).Length;
            ArcGeometryHelper.DetermineAnglesByArcPoints(arc);
        }

        /// <summary>
        /// Writes the arc into the segment it wraps.
        /// </summary>
        public void UpdateTargetArc()
        {
            target.Kind = PolySegmentKind.Arc;
            target.Center = arc.CenterPoint;
            target.Radius = arc.Radius;
            target.StartAngle = arc.StartAngle;
            target.EndAngle = arc.EndAngle;
        }
    }
}
