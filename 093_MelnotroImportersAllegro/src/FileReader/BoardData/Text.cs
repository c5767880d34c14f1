/*
 * Text string with position, angle, alignment, mirror flag and text size index.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Text : GraphObject
{
    /// <summary>
    /// Passes null to the base, so Texts on a Text object is always null.
    /// </summary>
    public Text(string value, int x, int y, int angle, TextAlign align, bool mirrored, int textSizeIndex, uint tagData) : base(null, tagData)
    {
        Value = value;
        X = x;
        Y = y;
        Angle = angle;
        Align = align;
        Mirrored = mirrored;
        TextSizeIndex = textSizeIndex;
    }

    public string Value { get; }

    public int X { get; }

    public int Y { get; }

    public int Angle { get; }

    public TextAlign Align { get; }

    public bool Mirrored { get; }

    public int TextSizeIndex { get; }
}
