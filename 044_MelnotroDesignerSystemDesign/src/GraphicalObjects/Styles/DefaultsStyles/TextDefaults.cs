using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

/// <summary>
/// The text beside an item (a designator, a title): the default font, in the default font colour.
/// </summary>
public class LinkedPropertyDefaults
{
    public FontStyle FontStyle => RenderingDefaults.DefaultFontStyle.Clone();

    public Color Color => RenderingDefaults.DefaultFontColor;
}

/// <summary>
/// A text's factory font (its own, not the document's), not clipped to its bounds.
/// </summary>
public class TextDefaults
{
    public FontStyle FontStyle => RenderingDefaults.DefaultFontStyle.Clone();

    public bool UseDocumentFont => false;

    public bool ClipToBounds => false;
}

/// <summary>
/// A note's factory fonts, spacing (points) and the three elements a new note starts with, one
/// for each of the none, square and circle borders.
/// </summary>
public class NoteDefaults
{
    public FontStyle TitleFontStyle => RenderingDefaults.DefaultFontStyle.Clone();

    public FontStyle ElementFontStyle => RenderingDefaults.DefaultFontStyle.Clone();

    public double VerticalSpacing => 5;

    public double HorizontalSpacing => 5;

    public NoteElementDefault NoneBorderElement { get; } = new NoteElementDefault(ReferenceBorderStyle.None, "Note");

    public NoteElementDefault SquareBorderElement { get; } = new NoteElementDefault(ReferenceBorderStyle.Square, "Note");

    public NoteElementDefault CircleBorderElement { get; } = new NoteElementDefault(ReferenceBorderStyle.Circle, "Note");
}

/// <summary>
/// A note element's factory border and text.
/// </summary>
public class NoteElementDefault
{
    public NoteElementDefault(ReferenceBorderStyle borderStyle, string text)
    {
        BorderStyle = borderStyle;
        Text = text;
    }

    public ReferenceBorderStyle BorderStyle { get; }

    public string Text { get; }
}
