using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.Glyphs
{
    // The power port's glyph, which no file of the tree held: written from its caller (the port's renderer draws it
    // into the port's box).
    public static class PowerPort
    {
        private static readonly Glyph<PowerPortGlyph> Circle =
            new Glyph<PowerPortGlyph>(ModuleEntry.Freeze(new EllipseGeometry(new Point(0.5, 0.5), 0.5, 0.5)));

        public static Glyph<PowerPortGlyph> GetGlyph(PowerPortGlyph type) => Circle;
    }
}
