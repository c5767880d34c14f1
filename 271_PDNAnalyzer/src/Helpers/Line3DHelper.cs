/*
 * Builds the outline of a strip with rounded ends around a line segment. A template of 14 points
 * on a circle of radius 0.5 at the origin is computed once and cached. Create rotates that
 * template to the segment's direction, scales it by coverRadius, and moves one half to PointA and
 * the other half to PointB.
 */
using PDNAnalyzer.Contracts.DataModel;
using System;

namespace PDNAnalyzer.Helpers
{
    public static class Line3DHelper
    {
        private const double LineRadius = 0.5;
        private const int LineRoundSides = 3;
        private const int OneRoundedSideVerticesCount = 2 * LineRoundSides + 1;
        /// <summary>
        /// With seven points spaced π/6 apart, each half spans exactly 180 degrees.
        /// </summary>
        private const double FlatLineOneSideDAngle = Math.PI / (OneRoundedSideVerticesCount - 1);
        private const int TotalVerticesCount = 2 * OneRoundedSideVerticesCount;

        private static Vector3D[] templateCirclePoints;

        
        private static void CheckTemplateCirclePointsInited()
        {
            if (templateCirclePoints != null)
                return;

            templateCirclePoints = new Vector3D[TotalVerticesCount];

            // The first half runs from 90 to 270 degrees, on the negative-X side, and the second
            // from 270 to 450 degrees, so the 14 points go round the outline in one direction.
            for (var i = 0; i < OneRoundedSideVerticesCount; i++)
            {
                double segmentAngle = Math.PI * 0.5 + FlatLineOneSideDAngle * i;
                templateCirclePoints[i] = Vector3D.Vec3Create(
                    Math.Cos(segmentAngle) * LineRadius,
                    Math.Sin(segmentAngle) * LineRadius,
                    0);

                segmentAngle = Math.PI * 1.5 + FlatLineOneSideDAngle * i;
                templateCirclePoints[i + OneRoundedSideVerticesCount] = Vector3D.Vec3Create(
                    Math.Cos(segmentAngle) * LineRadius,
                    Math.Sin(segmentAngle) * LineRadius,
                    0);
            }
        }

        public static Vector3D[] Create(Line3D line, double coverRadius)
        {
            CheckTemplateCirclePointsInited();
            // Only X and Y set the angle. After rotation, the first half faces away from PointB
            // and forms the cap behind PointA; with coverRadius 2 the strip is 2 units wide.
            double segmentAngle = Math.Atan2(line.PointB.Y - line.PointA.Y, line.PointB.X - line.PointA.X);
            Vector3D[] vertices = Vector3D.RotatePointsByZ(templateCirclePoints, segmentAngle);
            for (int i = 0; i < OneRoundedSideVerticesCount; i++)
            {
                vertices[i] = vertices[i].Scaled(coverRadius);
                vertices[i].Translate(line.PointA);

                vertices[i + OneRoundedSideVerticesCount] = vertices[i + OneRoundedSideVerticesCount].Scaled(coverRadius);
                vertices[i + OneRoundedSideVerticesCount].Translate(line.PointB);
            }
            return vertices;
        }
    }
}
