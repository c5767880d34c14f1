/*
 * Converts a DoubleArc into an ArcShape. Centre, radius and endpoints go through an integer
 * coordinate converter, while the angles and the direction are copied unchanged.
 */
using System;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    public static class DoubleArcExtensions
    {
        public static ArcShape ToArcShape(this DoubleArc arc, Func<double, int> coordinateConverter = null)
        {
            // By default the converter is Convert.ToInt32, which rounds ties to even (2.5 becomes
            // 2, 3.5 becomes 4) and throws OverflowException outside the int range.
            coordinateConverter = coordinateConverter ?? new Func<double, int>(Convert.ToInt32);

            var arcShape = new ArcShape
            {
                Center = new BoardPoint(coordinateConverter(arc.Center.X), coordinateConverter(arc.Center.Y), 0),
                Radius = coordinateConverter(arc.Radius),
                Clockwise = arc.Clockwise,
                StartPoint = new BoardPoint(coordinateConverter(arc.StartPoint.X), coordinateConverter(arc.StartPoint.Y), 0),
                EndPoint = new BoardPoint(coordinateConverter(arc.EndPoint.X), coordinateConverter(arc.EndPoint.Y), 0),
                StartAngle = arc.StartAngle,
                EndAngle = arc.EndAngle,
            };

            return arcShape;
        }
    }
}
