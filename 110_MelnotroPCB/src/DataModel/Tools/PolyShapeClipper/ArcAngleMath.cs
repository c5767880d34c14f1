using System;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Angle helpers used when splitting arcs for the arc pour engine.
    /// </summary>
    internal static class ArcAngleMath
    {
        /// <summary>
        ///  Definition of the start and stop points of the arc
        /// </summary>
        /// <param name="aTailNode">nominal arc start poin</param>
        /// <param name="aCenterNode">center of arc</param>
        /// <param name="aRadius">arc radius</param>
        /// <param name="aAngle1">arc start angle as specified by arc definition</param>
        /// <param name="aAngle2">arc stop angle as specified by arc definition</param>
        /// <param name="a1">actual arc start angle</param>
        /// <param name="a2">actual arc stop angle</param>
        public static void GetAngleFromStartPoint(ref TAPNode aTailNode, ref TAPNode aCenterNode, double aRadius,double aAngle1,double aAngle2,out double a1,out double a2)
        {
            a1 = aAngle1;
            a2 = aAngle2;
            // Adding 2π before the modulo keeps the sweep positive when aAngle2 is below aAngle1,
            // so a2 ends up between a1 and a1 + 2π.
            a2 = a2 + Math.PI * 2;
            // Example: a1 = 5.0 and a2 = 1.0 give a sweep of about 2.28 radians, so a2 becomes
            // about 7.28.
            double xTemp = (a2 - a1) / (Math.PI * 2) % (double)1 * 2 * Math.PI;
            a2 = a1 + xTemp;

            TVector2D xKSTailCenter = RT_Geometry.Vector2D(aTailNode.x - aCenterNode.x, aTailNode.y - aCenterNode.y);
            TVector2D xAngle1Point = RT_Geometry.Vector2D(aRadius * Math.Cos(a1), aRadius * Math.Sin(a1));

            // If the stop angle's point lies closer to the tail node than the start angle's point,
            // the arc is taken as running the other way and the angles swap.
            if (RT_Geometry.Sub(RT_Geometry.Vector2D(aRadius * Math.Cos(a2), aRadius * Math.Sin(a2)), xKSTailCenter).LenSqr() < RT_Geometry.Sub(xAngle1Point, xKSTailCenter).LenSqr())
            {
                double xTemp1 = a2;
                double xTemp2 = a1;
                a1 = xTemp1;
                a2 = xTemp2;
            }
        }
    }
}
