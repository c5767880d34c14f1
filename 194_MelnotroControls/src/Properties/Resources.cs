/*
 * Draws the search glyph with GDI+ on its first read and hands back that same bitmap on every
 * later read.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melnotro.Controls.Properties
{
    /// <summary>The part's images: the search glyph (a magnifier, 14 by 14) is drawn once.</summary>
    internal static class Resources
    {
        private static Image advancedSearchImage;

        internal static Image AdvancedSearchImage
        {
            get
            {
                if (advancedSearchImage == null)
                {
                    var bitmap = new Bitmap(14, 14);
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var pen = new Pen(Color.FromArgb(96, 96, 96), 2))
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        // The lens is a circle 8 pixels across, set in the box from (1,1); the
                        // handle runs from (8,8), near its lower right edge, to the corner at
                        // (13,13).
                        graphics.DrawEllipse(pen, 1, 1, 8, 8);
                        graphics.DrawLine(pen, 8, 8, 13, 13);
                    }
                    advancedSearchImage = bitmap;
                }
                return advancedSearchImage;
            }
        }
    }
}
