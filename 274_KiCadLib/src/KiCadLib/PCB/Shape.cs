/*
 * A Line that can also carry an outline width. Equality compares vertices only, while copying also
 * takes the outline width.
 */
namespace KiCadLib.PCB
{
    internal class Shape : Line
    {
        // Some custom footprint primitives support an outline width attribute
        public double? OutlineWidth { get; set; }

        public override bool ShapeEquals(Geometry geometry)
        {
            Shape shape = geometry as Shape;
            if (shape == null)
                return false;
            // OutlineWidth is ignored here, so two shapes with the same vertices but different
            // widths count as equal.
            return Vertices.ShapeEquals(shape.Vertices);
        }

        public override Geometry CreateInstance()
        {
            return new Shape();
        }

        public override void CopyFrom(Geometry geometry)
        {
            Shape shape = geometry as Shape;
            if (shape == null)
                return;
            base.CopyFrom(shape);
            this.OutlineWidth = shape.OutlineWidth;
        }
    }
}
