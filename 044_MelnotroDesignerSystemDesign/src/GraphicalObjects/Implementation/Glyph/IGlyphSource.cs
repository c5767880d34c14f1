/*
 * Returns the glyph for a value of a struct type T.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph
{
    public interface IGlyphSource<T> where T : struct
    {
        Glyph<T> GetGlyph(T type);
    }
}
