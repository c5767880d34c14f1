using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using PdfSharp.Drawing;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics
{
    // The pens, brushes and fonts of the drawing styles, which no file of the tree held: written from its callers (the
    // screen and PDF drawing contexts). A line's dash pattern is in line thicknesses, as WPF's dashes are; a fill is
    // its colour (no caller tells how a hatch is drawn, so none is). WPF pens and brushes are frozen and kept per
    // style value.
    [Export(typeof(IGraphicResourcesService))]
    public class GraphicResourcesService : IGraphicResourcesService
    {
        private readonly Dictionary<string, Pen> pens = new Dictionary<string, Pen>();
        private readonly Dictionary<Color, Brush> brushes = new Dictionary<Color, Brush>();

        public Pen GetPen(LineStyle lineStyle) => GetPen(lineStyle.Color, lineStyle.Thickness, lineStyle.DashPattern);

        public Pen GetPen(Color color, double thickness, double[] dashPattern = null)
        {
            string key = color + "|" + thickness + "|" + (dashPattern == null ? string.Empty : string.Join(",", dashPattern));
            lock (pens)
            {
                if (!pens.TryGetValue(key, out Pen pen))
                {
                    pen = new Pen(GetBrush(color), thickness);
                    if (dashPattern != null && dashPattern.Length > 0)
                        pen.DashStyle = new DashStyle(dashPattern, 0);
                    pen.Freeze();
                    pens[key] = pen;
                }

                return pen;
            }
        }

        public Brush GetBrush(Color color)
        {
            lock (brushes)
            {
                if (!brushes.TryGetValue(color, out Brush brush))
                {
                    brush = new SolidColorBrush(color);
                    brush.Freeze();
                    brushes[color] = brush;
                }

                return brush;
            }
        }

        public Brush GetBrush(FillStyle fillStyle) => GetBrush(fillStyle.Color);

        public XPen GetPdfPen(LineStyle lineStyle)
        {
            var pen = new XPen(ToXColor(lineStyle.Color), lineStyle.Thickness);
            if (lineStyle.DashPattern != null && lineStyle.DashPattern.Length > 0)
                pen.DashPattern = lineStyle.DashPattern.ToArray();
            return pen;
        }

        public XBrush GetPdfBrush(Color color) => new XSolidBrush(ToXColor(color));

        public XBrush GetPdfBrush(FillStyle fillStyle) => GetPdfBrush(fillStyle.Color);

        /// <summary>
        /// The font's family and size (points), bold, italic, underline and strike-out as its decorations say.
        /// </summary>
        public XFont GetPdfFont(FontStyle font)
        {
            var style = XFontStyleEx.Regular;
            if ((font.Decorations & FontDecorationFlags.Bold) != 0)
                style |= XFontStyleEx.Bold;
            if ((font.Decorations & FontDecorationFlags.Italic) != 0)
                style |= XFontStyleEx.Italic;
            if ((font.Decorations & FontDecorationFlags.Underline) != 0)
                style |= XFontStyleEx.Underline;
            if ((font.Decorations & FontDecorationFlags.StrikeOut) != 0)
                style |= XFontStyleEx.Strikeout;
            return new XFont(font.FamilyName, font.Size, style);
        }

        private static XColor ToXColor(Color color) => XColor.FromArgb(color.A, color.R, color.G, color.B);
    }
}
