using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// Moves the first (1) or the second (2) extreme point.
    /// On an arc with a circle, the point only gives the new angle: the extreme point goes to the
    /// circle there, the center and the radius stay, and the middle point is put back halfway
    /// along the arc.
    /// On an arc without one (none yet while a three-point arc is drawn, or a straight one), the
    /// extreme point goes where the point is and the arc is the straight segment between its
    /// extreme points until a middle point bends it.
    /// </summary>
    public class ExtremePointEditStrategy : IControlPointEditStrategy
    {
        private readonly int extremePointNumber;

        public ExtremePointEditStrategy(int extremePointNumber)
        {
            if (extremePointNumber != 1 && extremePointNumber != 2)
                throw new ArgumentOutOfRangeException(nameof(extremePointNumber), extremePointNumber, "An arc has extreme points 1 and 2.");

            this.extremePointNumber = extremePointNumber;
        }

        public void EditPoint(IArcFigure arc, Point point)
        {
            if (!ArcGeometryHelper.HasCircle(arc))
            {
                if (extremePointNumber == 1)
                    arc.ExtremePoint1 = point;
                else
                    arc.ExtremePoint2 = point;

                ArcGeometryHelper.MakeStraight(arc);
                return;
            }

            double angle = ArcGeometryHelper.GetAngle(arc.CenterPoint, point);
            var onCircle = ArcGeometryHelper.GetPointByAngle(arc, angle);
            if (extremePointNumber == 1)
            {
                arc.StartAngle = angle;
                arc.ExtremePoint1 = onCircle;
            }
            else
            {
                arc.EndAngle = angle;
                arc.ExtremePoint2 = onCircle;
            }

            ArcGeometryHelper.UpdateMiddlePoint(arc);
        }
    }

    /// <summary>
    /// Moves the first extreme point; see <see cref="ExtremePointEditStrategy"/>.
    /// </summary>
    public class FirstExtremePointEditStrategy : ExtremePointEditStrategy
    {
        public FirstExtremePointEditStrategy() : base(1)
        {
        }
    }

    /// <summary>
    /// Moves the second extreme point; see <see cref="ExtremePointEditStrategy"/>.
    /// </summary>
    public class SecondExtremePointEditStrategy : ExtremePointEditStrategy
    {
        public SecondExtremePointEditStrategy() : base(2)
        {
        }
    }
}
