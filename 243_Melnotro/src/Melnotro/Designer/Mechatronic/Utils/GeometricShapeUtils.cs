/*
 * Computes the centre of a circular arc from its two end points and the point where the tangent
 * lines at those ends meet.
 */
using System;
using System.Windows;
using Melnotro.Designer.Mechatronic.Utils;

namespace Melnotro.Designer.Mechatronic.Utils
{
    public static class GeometricShapeUtils
    {
        #region Geometric shape's utils

        /// <summary>
        /// Let M be the chord midpoint and S the tangent intersection. The angle at S between SM
        /// and the line to the second point is π/2 − atan(MS/ML). The centre lies on ray SM at
        /// distance |S to second point| / cos(angle), because the radius meets the tangent at a
        /// right angle. This relies on S being equally far from both ends, which holds for tangents
        /// from one point; only the second point's distance is used. Example: ends (1,0) and (0,1)
        /// with S at (0,0) give MS = ML ≈ 0.7071, angle π/4, distance √2 and centre (1,1). S at the
        /// midpoint makes MS zero, and the division yields NaN.
        /// </summary>
        public static Point GetTangentArcCenter(Point firstPoint, Point secondPoint, Point tangentRaysIntersection)
        {
            Point middlePoint = new Point((firstPoint.X + secondPoint.X) / 2,
                (firstPoint.Y + secondPoint.Y) / 2);

            double MS =
                Math.Sqrt((middlePoint.X - tangentRaysIntersection.X) * (middlePoint.X - tangentRaysIntersection.X) +
                          (middlePoint.Y - tangentRaysIntersection.Y) *
                          (middlePoint.Y - tangentRaysIntersection.Y));
            double ML =
                Math.Sqrt((middlePoint.X - secondPoint.X) * (middlePoint.X - secondPoint.X) +
                          (middlePoint.Y - secondPoint.Y) * (middlePoint.Y - secondPoint.Y));
            double angleMSL = Math.PI / 2 - Math.Atan(MS / ML); //Angle between MS and SL
            double SL = Math.Sqrt(
                            (secondPoint.X - tangentRaysIntersection.X) * (secondPoint.X - tangentRaysIntersection.X) +
                            (secondPoint.Y - tangentRaysIntersection.Y) *
                            (secondPoint.Y - tangentRaysIntersection.Y)) / Math.Cos(angleMSL);
            Point tangentRaysIntersectionToMiddleDirectionVector =
                new Point(middlePoint.X - tangentRaysIntersection.X, middlePoint.Y - tangentRaysIntersection.Y);

            Point tangentRaysIntersectionToMiddleUnitDirectionVector = new Point(
                tangentRaysIntersectionToMiddleDirectionVector.X / MS, tangentRaysIntersectionToMiddleDirectionVector.Y / MS);

            return new Point(tangentRaysIntersection.X + SL * tangentRaysIntersectionToMiddleUnitDirectionVector.X,
                tangentRaysIntersection.Y + SL * tangentRaysIntersectionToMiddleUnitDirectionVector.Y);
        }

        #endregion
    }
}
