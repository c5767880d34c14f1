/*
 * Draws corner marks for a bounding box. At each of the four corners, two bars run inward, one
 * along X and one along Y. Each bar is built by MeshTemplate3DOrthoBox with the given line width
 * and added to a single mesh.
 */
namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Data;
    using PDNAnalyzer.Data.Common;
    using System;

    public static class MeshTemplate2DBoundsRect
    {
        /// <summary>
        /// Upper limit for the length of one corner arm, in the box's own units.
        /// </summary>
        public const double DefLineLength = 70;

        public static Mesh Generate(BoundBox boundBox, double lineWidth)
        {
            // An arm is 30 percent of the box side, capped at the default; a 100-wide box gives
            // 30, while a 500-wide box gives 150, which is capped to 70. X and Y are capped
            // separately.
            double lineLength = System.Math.Min(DefLineLength, boundBox.DimensionX.Size * 0.3);
            double lineLengthY = System.Math.Min(DefLineLength, boundBox.DimensionY.Size * 0.3);
            // The "To" and "Ng" offsets are opposite directions; note that offsetYNg points toward
            // +Y and offsetYTo toward -Y.
            Vector3D offsetYTo = Vector3D.Vec3Create(0, -lineLengthY, 0);
            Vector3D offsetYNg = Vector3D.Vec3Create(0, +lineLengthY, 0);
            Vector3D offsetXTo = Vector3D.Vec3Create(lineLength, 0, 0);
            Vector3D offsetXNg = Vector3D.Vec3Create(-lineLength, 0, 0);

            // P1 (minX, minY) and P2 (maxX, minY) lie on the low-Y edge, P3 and P4 on the high-Y
            // edge; P1 and P4 take the minimum Z, P2 and P3 the maximum Z.
            Vector3D pointP1 = Vector3D.Vec3Create(boundBox.DimensionX.Min, boundBox.DimensionY.Min, boundBox.DimensionZ.Min);
            Vector3D pointP2 = Vector3D.Vec3Create(boundBox.DimensionX.Max, boundBox.DimensionY.Min, boundBox.DimensionZ.Max);
            Vector3D pointP3 = Vector3D.Vec3Create(boundBox.DimensionX.Max, boundBox.DimensionY.Max, boundBox.DimensionZ.Max);
            Vector3D pointP4 = Vector3D.Vec3Create(boundBox.DimensionX.Min, boundBox.DimensionY.Max, boundBox.DimensionZ.Min);

            // Arms point into the box: P1 goes +X and +Y, P2 goes -X and +Y, P3 goes -X and -Y,
            // and P4 goes +X and -Y.
            Mesh cornerSignsMesh = new Mesh();
            {
                // Angle P1
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP1, pointP1.GetTranslated(offsetXTo), lineWidth));
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP1, pointP1.GetTranslated(offsetYNg), lineWidth));

                // Angle P2
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP2, pointP2.GetTranslated(offsetXNg), lineWidth));
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP2, pointP2.GetTranslated(offsetYNg), lineWidth));

                // Angle P3
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP3, pointP3.GetTranslated(offsetXNg), lineWidth));
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP3, pointP3.GetTranslated(offsetYTo), lineWidth));

                // Angle P4
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP4, pointP4.GetTranslated(offsetXTo), lineWidth));
                cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(pointP4, pointP4.GetTranslated(offsetYTo), lineWidth));
            }

            return cornerSignsMesh;
        }
    }
}
