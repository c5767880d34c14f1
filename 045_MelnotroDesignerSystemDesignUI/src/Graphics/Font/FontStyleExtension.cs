/*
 * Converts between this project's FontStyle and System.Drawing.Font by mapping each
 * FontDecorationFlags bit to the matching System.Drawing.FontStyle bit and back. It also builds
 * the display text that FontStyle.ToString returns.
 */
using Drawing = System.Drawing;
using System.Linq;
using System;

namespace Melnotro.Designer.SystemDesign.UI.Graphics.Font;

public static class FontStyleExtension
{
    public static Drawing.Font ToFont(FontStyle fontStyle)
    {
        var style = Drawing.FontStyle.Regular;

        if ((fontStyle.Decorations & FontDecorationFlags.Underline) != 0)
            style |= Drawing.FontStyle.Underline;

        if ((fontStyle.Decorations & FontDecorationFlags.StrikeOut) != 0)
            style |= Drawing.FontStyle.Strikeout;

        if ((fontStyle.Decorations & FontDecorationFlags.Bold) != 0)
            style |= Drawing.FontStyle.Bold;

        if ((fontStyle.Decorations & FontDecorationFlags.Italic) != 0)
            style |= Drawing.FontStyle.Italic;

        // Size is narrowed from double to float, and Color has no place in a System.Drawing.Font,
        // so it is dropped.
        return new Drawing.Font(fontStyle.FamilyName, (float)fontStyle.Size, style);
    }

    public static FontStyle FromFont(Drawing.Font font)
    {
        var decorations = FontDecorationFlags.None;
        if ((font.Style & Drawing.FontStyle.Underline) != 0)
            decorations |= FontDecorationFlags.Underline;

        if ((font.Style & Drawing.FontStyle.Strikeout) != 0)
            decorations |= FontDecorationFlags.StrikeOut;

        if ((font.Style & Drawing.FontStyle.Bold) != 0)
            decorations |= FontDecorationFlags.Bold;

        if ((font.Style & Drawing.FontStyle.Italic) != 0)
            decorations |= FontDecorationFlags.Italic;

        // Color is not set and stays at its default, so a ToFont and FromFont round trip loses it.
        // Math.Round uses banker's rounding, so 10.5 becomes 10 and 11.5 becomes 12.
        return new FontStyle
        {
            FamilyName = font.FontFamily.Name,
            Size = Math.Round(font.Size),
            Decorations = decorations
        };
    }

    public static string FontStyleToString(FontStyle fontStyle)
    {
        // Size is formatted with the current culture, and the result looks like "F, 12pt, Style =
        // Bold, Italic".
        var fontText = $"{fontStyle.FamilyName}, {fontStyle.Size}pt";

        var decorationsList = new System.Collections.Generic.List<string>();
        // Names always appear in this fixed order, and the Style part is left off when no flag is
        // set.
        if ((fontStyle.Decorations & FontDecorationFlags.Underline) != 0)
            decorationsList.Add("Underline");

        if ((fontStyle.Decorations & FontDecorationFlags.StrikeOut) != 0)
            decorationsList.Add("Strikeout");

        if ((fontStyle.Decorations & FontDecorationFlags.Bold) != 0)
            decorationsList.Add("Bold");

        if ((fontStyle.Decorations & FontDecorationFlags.Italic) != 0)
            decorationsList.Add("Italic");

        if (decorationsList.Count > 0)
        {
            var decorations = string.Join(", ", decorationsList);
            fontText += $", Style = {decorations}";
        }

        return fontText;
    }
}
