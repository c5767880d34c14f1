using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.Glyphs
{
    // The module entries' glyphs, which no file of the tree held: written from their callers (the entry's renderer
    // draws them into the entry's box, turned to the module side the entry is docked to; unturned the entry points
    // right, away from a module on its left).
    public static class ModuleEntry
    {
        // Male: a box with a point on its outer side; female: a box notched on its outer side; open end: a circle.
        private static readonly Glyph<ModuleEntryGlyph> Male = Make("M0,0 L0.7,0 L1,0.5 L0.7,1 L0,1 Z");
        private static readonly Glyph<ModuleEntryGlyph> Female = Make("M0,0 L1,0 L0.7,0.5 L1,1 L0,1 Z");
        private static readonly Glyph<ModuleEntryGlyph> OpenEnd =
            new Glyph<ModuleEntryGlyph>(Freeze(new EllipseGeometry(new Point(0.5, 0.5), 0.5, 0.5)));

        public static Glyph<ModuleEntryGlyph> GetGlyph(ModuleEntryGlyph type)
        {
            switch (type)
            {
                case ModuleEntryGlyph.Female:
                    return Female;
                case ModuleEntryGlyph.OpenEnd:
                    return OpenEnd;
                default:
                    return Male;
            }
        }

        private static Glyph<ModuleEntryGlyph> Make(string path) => new Glyph<ModuleEntryGlyph>(Freeze(System.Windows.Media.Geometry.Parse(path)));

        internal static System.Windows.Media.Geometry Freeze(System.Windows.Media.Geometry geometry)
        {
            geometry.Freeze();
            return geometry;
        }
    }
}
