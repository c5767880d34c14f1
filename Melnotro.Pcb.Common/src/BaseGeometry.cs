using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Board geometry on doubles in board coordinates: lines, thin arcs and circles given by centre,
    /// radius and angles in degrees (counter-clockwise from the x axis).
    /// </summary>
    public static class BaseGeometry
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct LineType
        {
            public double x1;
            public double y1;
            public double x2;
            public double y2;
        }

        /// <summary>
        /// An arc of zero width from Angle1 to Angle2 about (Cx, Cy); (Sx, Sy) and (Ex, Ey) are its
        /// start and end points (ArcPnts).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ThinArcType
        {
            public double Cx;
            public double Cy;
            public double Radius;
            public double Angle1;
            public double Angle2;
            public double Sx;
            public double Sy;
            public double Ex;
            public double Ey;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CircleType
        {
            public double Cx;
            public double Cy;
            public double Radius;
        }

        /// <summary>
        /// The angle in [0, 360).
        /// </summary>
        public static double fnNormalizeAngle(double angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }

        /// <summary>
        /// The direction of (x, y) seen from (cx, cy), in degrees in [0, 360); 0 when they coincide.
        /// </summary>
        public static double GetAngleFromPoints(double x, double y, double cx, double cy)
        {
            return fnNormalizeAngle(Math.Atan2(y - cy, x - cx) * 180 / Math.PI);
        }

        /// <summary>
        /// Sets the arc's start and end points from its centre, radius and angles.
        /// </summary>
        public static void ArcPnts(ref ThinArcType arc)
        {
            arc.Sx = arc.Cx + arc.Radius * Math.Cos(arc.Angle1 * Math.PI / 180);
            arc.Sy = arc.Cy + arc.Radius * Math.Sin(arc.Angle1 * Math.PI / 180);
            arc.Ex = arc.Cx + arc.Radius * Math.Cos(arc.Angle2 * Math.PI / 180);
            arc.Ey = arc.Cy + arc.Radius * Math.Sin(arc.Angle2 * Math.PI / 180);
        }
    }
}
