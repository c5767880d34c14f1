using System;

namespace Melnotro.Designer.SystemDesign.UI.Graphics.Font
{
    /// <summary>
    /// The decorations of a font style.
    /// </summary>
    [Flags]
    public enum FontDecorationFlags
    {
        None = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        StrikeOut = 8,
    }
}
