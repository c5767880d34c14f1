// The drawing designer's own font decorations, which no file of the tree held: written from its callers in this part.
using System;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    [Flags]
    public enum FontDecorationFlags
    {
        None = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
    }
}
