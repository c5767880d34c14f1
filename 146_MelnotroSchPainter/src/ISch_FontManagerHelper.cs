/*
 * Builds a System.Drawing font from a font manager entry, turning the stored flags into a
 * FontStyle and scaling the stored size by the zoom factor.
 */
using Rt_Schematic;
using System.Drawing;

namespace Melnotro.Sch.Painter
{
    public static class ISch_FontManagerHelper
    {
        public static Font GetFontById(this ISch_FontManager fontManager, int fontId, double zoomFactor)
        {
            int fontSize = 0;
            int rotation = 0;
            bool isBold = false;
            bool isItalic = false;
            bool isUnderline = false;
            bool isStrikeout = false;
            string typeFace = "";

            fontManager.GetFontSpec(fontId, ref fontSize, ref rotation, ref isUnderline, ref isItalic, ref isBold, ref isStrikeout, ref typeFace);
            var fs = FontStyle.Regular;
            if (isBold)
            {
                fs |= FontStyle.Bold;
            }

            if (isItalic)
            {
                fs |= FontStyle.Italic;
            }

            if (isUnderline)
            {
                fs |= FontStyle.Underline;
            }

            if (isStrikeout)
            {
                fs |= FontStyle.Strikeout;
            }

            var fam = new FontFamily(typeFace);
            // yMult is em height divided by cell height (ascent plus descent), so the requested
            // size sets the cell height instead of the em. Example: a family with em 1000 and cell
            // height 1250 gives 0.8.
            var yMult = (float)fam.GetEmHeight(fs) / (fam.GetCellAscent(fs) + fam.GetCellDescent(fs));
            // The size is passed in pixels.
            return new Font(typeFace, fontSize * 100000 * (float)zoomFactor * yMult, fs, GraphicsUnit.Pixel);
        }
    }
}
