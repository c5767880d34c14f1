/*
 * Text or symbol graphic with position, size, angle and tag data, chained through Next.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class GraphicSymbol : BaseObject, INext<GraphicSymbol>
{
    /// <summary>
    /// Leaves every get-only property at its default (Chars null, TagData 0), and they can never
    /// change afterwards.
    /// </summary>
    public GraphicSymbol() { }

    public GraphicSymbol(Point location, SymbolType symbol, string chars, int width, int height, int angle, uint tagData)
    {
        Location = location;
        Symbol = symbol;
        Chars = chars;
        Width = width;
        Height = height;
        Angle = angle;
        TagData = tagData;
    }

    public Point Location { get; }

    public SymbolType Symbol { get; }

    public string Chars { get; }

    public int Width { get; }

    public int Height { get; }

    public int Angle { get; }

    public uint TagData { get; }

    public GraphicSymbol Next { get; set; }
}
