/*
 * Converts the designer's line, fill, font and colour styles into the pen, brush, font and colour
 * types used by the geometry context. The wrapper methods call these helpers for every shape and
 * text item they add.
 */
using Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.GeometryMaker;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext
{
    internal static class GeometryMakerDrawing
    {
        public static PenInfo GetPen(LineStyle line)
        {
            // Each pen starts solid, uses the line thickness both as a double and as a float, and
            // forces anti-aliasing.
            var result = new WpfPenInfo(
                line.Color.AsDrawing(),
                line.Thickness,
                DashStyleInfo.Solid,
                (float)line.Thickness,
                false)
            {
                ForcedAntiAliasing = true,
            };

            if (line.DashPattern != null)
            {
                // A dash pattern is used only when it has at least two entries. A null pattern or
                // one with a single entry keeps the pen solid.
                if (line.DashPattern.Length > 1)
                {
                    result.DashStyle = Melnotro.GeometryMaker.DashStyleInfo.Custom;
                    result.WpfDashPattern = line.DashPattern;
                }
            }

            return result;
        }

        public static BrushInfo GetBrush(FillStyle fill)
        {
            return new BrushInfo(fill.Color.AsDrawing());
        }

        public static FontInfo GetFont(FontStyle font)
        {
            // The font size is divided by 0.9, so a 9-point style becomes size 10. Each decoration
            // flag maps to its own boolean.
            var result = new FontInfo(
                font.Size / 0.9,
                0,
                font.Decorations.HasFlag(FontDecorationFlags.Bold),
                font.Decorations.HasFlag(FontDecorationFlags.Italic),
                font.Decorations.HasFlag(FontDecorationFlags.Underline),
                font.Decorations.HasFlag(FontDecorationFlags.StrikeOut),
                font.FamilyName);

            return result;
        }

        public static System.Drawing.Color AsDrawing(this System.Windows.Media.Color color)
        {
            // The alpha, red, green and blue channels are copied one by one, so transparency is
            // kept.
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
