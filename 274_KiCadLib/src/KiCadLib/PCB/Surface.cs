/*
 * Filled area defined by one owned Shape outline plus an optional layer. Rect, equality, rotation,
 * moving and copying all work through that shape. Two surfaces are therefore equal when their
 * outlines match, whatever their layers.
 */
namespace KiCadLib.PCB
{
    internal class Surface : Geometry
    {
        public PCBLayer Layer { get; set; }
        /// <summary>
        /// Created once and exposed read-only, so CopyFrom copies into it instead of sharing the
        /// source's shape.
        /// </summary>
        private Shape shape = new Shape();

        public Surface()
        {
            Layer = null;
        }

        public Shape Shape { get { return shape; } }

        public override CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            result.Extend(this.Shape.Rect());
            return result;
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            Surface surface = geometry as Surface;
            if (surface == null)
                return false;
            if (!this.Shape.ShapeEquals(surface.Shape))
                return false;
            return true;
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            // Rotates each vertex in place around center.
            foreach (Vertex vertex in Shape.Vertices)
                vertex.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Surface();
        }

        public override void CopyFrom(Geometry geometry)
        {
            Surface srcSurface = geometry as Surface;
            if (srcSurface == null)
                return;
            base.CopyFrom(srcSurface);
            Shape.CopyFrom(srcSurface.Shape);
        }

        public override void MoveBy(double x, double y)
        {
            Shape.MoveBy(x, y);
        }
    }
}
