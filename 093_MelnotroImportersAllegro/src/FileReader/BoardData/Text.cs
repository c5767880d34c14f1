namespace Melnotro.Importers.Allegro.FileReader.BoardData;

/// <summary>
/// Passes null as the base Texts, so a Text never has nested texts.
/// </summary>
public class Text : GraphObject
{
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

/// <summary>
/// Two sets of nine values, ordered left, center, right within top, middle, bottom. The value is
/// set*9 + row*3 + column, so AlignCenterMiddle is 4 and MelnotroAlignLeftTop is 9.
/// </summary>
public enum TextAlign
{
    AlignLeftTop,
    AlignCenterTop,
    AlignRightTop,
    AlignLeftMiddle,
    AlignCenterMiddle,
    AlignRightMiddle,
    AlignLeftBottom,
    AlignCenterBottom,
    AlignRightBottom,
    MelnotroAlignLeftTop,
    MelnotroAlignCenterTop,
    MelnotroAlignRightTop,
    MelnotroAlignLeftMiddle,
    MelnotroAlignCenterMiddle,
    MelnotroAlignRightMiddle,
    MelnotroAlignLeftBottom,
    MelnotroAlignCenterBottom,
    MelnotroAlignRightBottom
}
