using System.Globalization;

namespace CSharpPlugin.Parts.Matings
{
    /// <summary>
    /// A point or direction in the 3D viewer's world.
    /// </summary>
    public class Coord
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Coord() { }

        public Coord(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() =>
            X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture) + "," + Z.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Where a mate's glyph sits on its face: its origin and axes, as the viewer reports them
    /// (Command_GetGlyphPosition). A document saves it with each side of a mate.
    /// </summary>
    public class GlyphPosition
    {
        public Coord Location { get; set; }
        public Coord AxisX { get; set; }
        public Coord AxisY { get; set; }
        public Coord AxisZ { get; set; }
    }
}
