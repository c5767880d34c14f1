// The drawing designer's own arc geometry, which no file of the tree held: written from its callers
// in this part.
using System;
using System.Windows;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Implementation.Editing.Items.Geometry.Region
{
    public static class ArcGeometryHelper
    {
        /// <summary>
        /// The angle in degrees (0 to 360, counter-clockwise from the X axis) of a point seen from
        /// the center.
        /// </summary>
        public static double AngleOf(Point center, Point point)
        {
            double angle = Math.Atan2(point.Y - center.Y, point.X - center.X) * 180.0 / Math.PI;
            return angle < 0 ? angle + 360.0 : angle;
        }

        /// <summary>
        /// Sets the arc's start and end angles from its end points so that, running
        /// counter-clockwise from start to end, it passes its middle point; the end angle is
        /// past the start (by up to 360 degrees).
        /// </summary>
        public static void DetermineAnglesByArcPoints(IArcFigure arc)
        {
            double a1 = AngleOf(arc.CenterPoint, arc.ExtremePoint1);
            double a2 = AngleOf(arc.CenterPoint, arc.ExtremePoint2);
            double middle = AngleOf(arc.CenterPoint, arc.MiddlePoint);
            bool middleFromFirst = Sweep(a1, middle) <= Sweep(a1, a2);
            double start = middleFromFirst ? a1 : a2;
            double end = middleFromFirst ? a2 : a1;
            arc.StartAngle = start;
            arc.EndAngle = start + Sweep(start, end);
        }

        /// <summary>
        /// The counter-clockwise sweep from one angle to another, 0 to 360 degrees.
        /// </summary>
        public static double Sweep(double from, double to)
        {
            double sweep = (to - from) % 360.0;
            return sweep < 0 ? sweep + 360.0 : sweep;
        }
    }
}
