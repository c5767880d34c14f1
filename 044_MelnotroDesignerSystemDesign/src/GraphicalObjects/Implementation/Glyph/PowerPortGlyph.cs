/*
 * Power port glyph shapes; only a circle is defined.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph
{
    public enum PowerPortGlyph
    {
        Circle
    }
}
