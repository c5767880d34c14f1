/*
 * Builds a flat outline around a segment shaped like a stadium: two half-circles of vertices
 * joined by straight sides. One template of 14 points around the origin is computed once and
 * cached. Each Create call rotates the template to the segment's heading, scales it, and places
 * one half at each endpoint.
 */
using System;

namespace PDNAnalyzer.Data.Common
{
    public static class LineContours
    {
        #region Flat line template

        /// <summary>
        /// The template radius. After scaling by coverRadius, each outline vertex sits 0.5 ×
        /// coverRadius from its endpoint.
        /// </summary>
        private const double LineRadius = 0.5; // standard line radius

        private const int LineRoundSides = 3; // count of sides on corner
        private const int LineRoundSegments = 4; // count of points on corner

        // We don't need some sides, because square can't be line orthogonal projection
        private const int OneRoundedSideVerticesCount = 2 * LineRoundSegments - 1;

        // flat template is part of cylinder side
        private const double FlatLineOneSideDAngle = System.Math.PI / 6.0;
        public const int TotalVerticesCount = 2 * OneRoundedSideVerticesCount;

        /// <summary>
        /// Built lazily on the first Create call and reused afterwards. Indices 0-6 hold the half
        /// facing away from PointB, and indices 7-13 hold the half facing beyond it.
        /// </summary>
        private static Vector3D[] templateCirclePoints;

        private static void CheckTemplateCirclePointsInited()
        {
            if (templateCirclePoints != null)
            {
                return;
            }

            templateCirclePoints = new Vector3D[TotalVerticesCount];

            // Each half takes 2 × 4 - 1 = 7 points spaced π/6 apart, covering exactly π. The first
            // half runs from π/2 to 3π/2 (the -X side) and the second from 3π/2 to 5π/2 (the +X
            // side). Together they trace the outline in one direction.
            for (int side = 0; side < OneRoundedSideVerticesCount; side++)
            {
                {
                    double angle = System.Math.PI * 0.5 + FlatLineOneSideDAngle * side;

                    templateCirclePoints[side] =
                        Vector3D.Vec3Create(System.Math.Cos(angle) * LineRadius, System.Math.Sin(angle) * LineRadius, 0);
                }

                {
                    double angle = System.Math.PI * 1.5 + FlatLineOneSideDAngle * side;

                    templateCirclePoints[side + OneRoundedSideVerticesCount] =
                        Vector3D.Vec3Create(System.Math.Cos(angle) * LineRadius, System.Math.Sin(angle) * LineRadius, 0);
                }
            }
        }
        #endregion

        /// <summary>
        /// The heading comes from atan2 of the XY difference, so the outline always lies in a plane
        /// of constant Z. The Z of each vertex is offset from the endpoint it is placed at.
        /// </summary>
        public static Vector3D[] Create(Line3D line, double coverRadius)
        {
            CheckTemplateCirclePointsInited();

            // A segment heading along +X gives angle 0. The first half then stays on the side
            // behind PointA, and the second half stays on the side past PointB.
            double angle = System.Math.Atan2(line.PointB.Y - line.PointA.Y, line.PointB.X - line.PointA.X);

            var flatLineVertices = Vector3D.RotatePointsByZ(templateCirclePoints, angle);

            // Scaling happens around the origin before translation, so coverRadius changes only
            // the outline's width, not where the endpoints sit.
            for (int id = 0; id < OneRoundedSideVerticesCount; id++)
            {
                flatLineVertices[id] = flatLineVertices[id].Scaled(coverRadius);
                flatLineVertices[id].Translate(line.PointA);

                flatLineVertices[id + OneRoundedSideVerticesCount] =
                    flatLineVertices[id + OneRoundedSideVerticesCount].Scaled(coverRadius);
                flatLineVertices[id + OneRoundedSideVerticesCount].Translate(line.PointB);
            }

            return flatLineVertices;
        }
    }
}
