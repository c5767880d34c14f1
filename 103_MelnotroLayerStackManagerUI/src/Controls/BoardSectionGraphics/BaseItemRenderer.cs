using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

/// <summary>
/// Base of the board section's item renders (layer stacks, layers, info cells): a canvas that
/// draws its own text as glyph runs in the message font.
/// </summary>
public abstract class BaseItemRenderer : Canvas
{
    protected BaseItemRenderer()
    {
        SnapsToDevicePixels = true;
    }

    /// <summary>
    /// The glyph run of a text at the font size given, its baseline one ascent below the origin;
    /// characters the font lacks take the font's glyph 0.
    /// </summary>
    protected GlyphRun GetGlyph(string text, double fontSize, bool bold = false)
    {
        var typeface = new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal,
            bold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal);
        if (!typeface.TryGetGlyphTypeface(out var glyphTypeface))
            new Typeface("Segoe UI").TryGetGlyphTypeface(out glyphTypeface);
        var glyphIndexes = new ushort[text.Length];
        var advanceWidths = new double[text.Length];
        for (int i = 0; i < text.Length; i++)
        {
            glyphTypeface.CharacterToGlyphMap.TryGetValue(text[i], out var glyphIndex);
            glyphIndexes[i] = glyphIndex;
            advanceWidths[i] = glyphTypeface.AdvanceWidths[glyphIndex] * fontSize;
        }
        var pixelsPerDip = (float)VisualTreeHelper.GetDpi(this).PixelsPerDip;
        return new GlyphRun(glyphTypeface, 0, false, fontSize, pixelsPerDip, glyphIndexes,
            new Point(0, glyphTypeface.Baseline * fontSize), advanceWidths, null, null, null, null, null, null);
    }
}

/// <summary>A render of one view model of the board section, <see cref="Model"/>.</summary>
public abstract class BaseItemRender<T> : BaseItemRenderer where T : class
{
    protected BaseItemRender(T model)
    {
        Model = model;
    }

    public T Model { get; }

    /// <summary>Whether a change of the model's property (null: all of them) changes what the render draws.</summary>
    protected bool IsObservable(string propertyName) =>
        string.IsNullOrEmpty(propertyName) || typeof(T).GetProperty(propertyName) != null;
}
