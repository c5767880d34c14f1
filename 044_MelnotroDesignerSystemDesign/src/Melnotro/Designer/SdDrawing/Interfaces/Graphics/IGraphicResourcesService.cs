// The WPF and PDF pens, brushes and fonts of the drawing styles, which no file of the tree held: written from its callers.
using System.Windows.Media;
using PdfSharp.Drawing;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    public interface IGraphicResourcesService
    {
        Pen GetPen(LineStyle lineStyle);

        Pen GetPen(Color color, double thickness, double[] dashPattern = null);

        Brush GetBrush(Color color);

        Brush GetBrush(FillStyle fillStyle);

        XPen GetPdfPen(LineStyle lineStyle);

        XBrush GetPdfBrush(Color color);

        XBrush GetPdfBrush(FillStyle fillStyle);

        XFont GetPdfFont(FontStyle font);
    }
}
