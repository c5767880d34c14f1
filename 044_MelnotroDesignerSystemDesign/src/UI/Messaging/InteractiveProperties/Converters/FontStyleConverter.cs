/*
 * Translates font styles between the UI graphics FontStyle and the messaging FontStyle, and builds
 * edited copies of a UI style. The messaging form stores colour as a packed ARGB uint and
 * decorations as a raw uint. The override path copies the source style and replaces each field for
 * which a value was supplied. It then applies the bold, italic, strike-out and underline switches
 * one flag at a time.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters;
using FontStyle = Rt_SystemDesign.FontStyle;

namespace Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;

public class FontStyleConverter
{
    /// <summary>
    /// The colour comes from the separate color argument, not from fontStyle.
    /// </summary>
    public static FontStyle ConvertTo(SystemDesign.UI.Graphics.Font.FontStyle fontStyle, System.Windows.Media.Color color)
    {
        if (fontStyle == null)
            return default;

        return new FontStyle
        {
            Size = fontStyle.Size,
            FamilyName = fontStyle.FamilyName,
            Decorations = (uint)fontStyle.Decorations,
            Color = ColorConverter.ConvertTo(color)
        };
    }

    public static SystemDesign.UI.Graphics.Font.FontStyle ConvertFrom(FontStyle fontStyle)
    {
        return new SystemDesign.UI.Graphics.Font.FontStyle(fontStyle.FamilyName, fontStyle.Size)
        {
            Decorations = (FontDecorationFlags)fontStyle.Decorations,
            Color = ColorConverter.ConvertFrom(fontStyle.Color),
        };
    }


    /// <summary>
    /// A null argument leaves that field as it is in fontStyle. A null fontStyle returns
    /// RenderingDefaults.DefaultFontStyle with none of the overrides applied.
    /// </summary>
    public static SystemDesign.UI.Graphics.Font.FontStyle ConvertFrom(SystemDesign.UI.Graphics.Font.FontStyle fontStyle, string fontFamilyName = null, uint? color = null, double? fontSize = null, FontDecorationAdapter decoration = null)
    {
        if (fontStyle == null)
            return RenderingDefaults.DefaultFontStyle;

        // Edits go to this new instance, so the caller's fontStyle is left unchanged.
        var newFontStyle = new SystemDesign.UI.Graphics.Font.FontStyle(fontStyle, 1);

        if (fontFamilyName != null)
            newFontStyle.FamilyName = fontFamilyName;

        if (color.HasValue)
            newFontStyle.Color = ColorConverter.ConvertFrom(color.Value);

        if (fontSize.HasValue)
            newFontStyle.Size = fontSize.Value;

        if (decoration != null)
            SetFontDecoration(decoration, newFontStyle);

        return newFontStyle;
    }

    /// <summary>
    /// Each switch has three states: null keeps the current flag, true sets it and false clears it.
    /// </summary>
    private static void SetFontDecoration(FontDecorationAdapter decoration, SystemDesign.UI.Graphics.Font.FontStyle style)
    {
        if (decoration.Bold != null)
        {
            if (decoration.Bold.Value == true)
                AddFlag(style, FontDecorationFlags.Bold);
            else
                RemoveFlag(style, FontDecorationFlags.Bold);
        }

        if (decoration.Italic != null)
        {
            if (decoration.Italic.Value == true)
                AddFlag(style, FontDecorationFlags.Italic);
            else
                RemoveFlag(style, FontDecorationFlags.Italic);
        }

        if (decoration.StrikeOut != null)
        {
            if (decoration.StrikeOut.Value == true)
                AddFlag(style, FontDecorationFlags.StrikeOut);
            else
                RemoveFlag(style, FontDecorationFlags.StrikeOut);
        }

        if (decoration.Underline != null)
        {
            if (decoration.Underline.Value == true)
                AddFlag(style, FontDecorationFlags.Underline);
            else
                RemoveFlag(style, FontDecorationFlags.Underline);
        }
    }

    private static void AddFlag(SystemDesign.UI.Graphics.Font.FontStyle style, FontDecorationFlags flag)
    {
        style.Decorations |= flag;
    }

    private static void RemoveFlag(SystemDesign.UI.Graphics.Font.FontStyle style, FontDecorationFlags flag)
    {
        // Example: clearing flag Bold from Decorations Bold|Italic leaves Italic only.
        style.Decorations &= ~flag;
    }
}
