namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph
{
    /// <summary>
    /// A glyph's shape, which drawing contexts scale into the rectangle they draw it in.
    /// </summary>
    public abstract class BaseGlyph
    {
        protected BaseGlyph(System.Windows.Media.Geometry glyphGeometry)
        {
            GlyphGeometry = glyphGeometry;
        }

        public System.Windows.Media.Geometry GlyphGeometry { get; }
    }

    /// <summary>
    /// A glyph of a glyph source, keyed by its kind (a module entry's, a power port's ...).
    /// </summary>
    public class Glyph<T> : BaseGlyph where T : struct
    {
        public Glyph(System.Windows.Media.Geometry glyphGeometry) : base(glyphGeometry)
        {
        }
    }
}
