namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Data.Common;

    /// <summary>
    /// Corner brackets for a bound box in 3D (no file of this part held it; written from its caller,
    /// after MeshTemplate2DBoundsRect): at each of the box's eight corners three bars run inward
    /// along X, Y and Z, each 30% of its side and at most DefLineLength long.
    /// </summary>
    public static class MeshTemplate3DBoundsRect
    {
        public const double DefLineLength = MeshTemplate2DBoundsRect.DefLineLength;

        public static Mesh Generate(BoundBox boundBox, double lineWidth)
        {
            double lengthX = System.Math.Min(DefLineLength, boundBox.DimensionX.Size * 0.3);
            double lengthY = System.Math.Min(DefLineLength, boundBox.DimensionY.Size * 0.3);
            double lengthZ = System.Math.Min(DefLineLength, boundBox.DimensionZ.Size * 0.3);

            Mesh cornerSignsMesh = new Mesh();
            foreach (bool maxX in new[] { false, true })
                foreach (bool maxY in new[] { false, true })
                    foreach (bool maxZ in new[] { false, true })
                    {
                        Vector3D corner = Vector3D.Vec3Create(
                            maxX ? boundBox.DimensionX.Max : boundBox.DimensionX.Min,
                            maxY ? boundBox.DimensionY.Max : boundBox.DimensionY.Min,
                            maxZ ? boundBox.DimensionZ.Max : boundBox.DimensionZ.Min);
                        // Each bar points into the box: away from a maximum, towards from a minimum.
                        cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(corner, Vector3D.Vec3Add(corner, maxX ? -lengthX : lengthX, 0, 0), lineWidth));
                        cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(corner, Vector3D.Vec3Add(corner, 0, maxY ? -lengthY : lengthY, 0), lineWidth));
                        cornerSignsMesh.Add(MeshTemplate3DOrthoBox.Generate(corner, Vector3D.Vec3Add(corner, 0, 0, maxZ ? -lengthZ : lengthZ), lineWidth));
                    }

            return cornerSignsMesh;
        }
    }
}
