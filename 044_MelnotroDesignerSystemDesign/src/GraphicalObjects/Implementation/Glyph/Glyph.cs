using Geometry = System.Windows.Media.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph
{
    /// <summary>
    /// A glyph's shape, which drawing contexts scale into the rectangle they draw it in.
    /// </summary>
    public abstract class BaseGlyph
    {
        protected BaseGlyph(Geometry glyphGeometry)
        {
            GlyphGeometry = glyphGeometry;
        }

        public Geometry GlyphGeometry { get; }
    }

    /// <summary>
    /// A glyph of a glyph source, keyed by its kind (a module entry's, a power port's ...).
    /// </summary>
    public class Glyph<T> : BaseGlyph where T : struct
    {
        public Glyph(Geometry glyphGeometry) : base(glyphGeometry)
        {
        }
    }
}
