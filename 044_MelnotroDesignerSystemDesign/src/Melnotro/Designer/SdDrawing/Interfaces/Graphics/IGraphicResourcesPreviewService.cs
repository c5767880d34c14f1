/*
 * Draws small previews of style choices into a System.Drawing Graphics, inside the given
 * rectangle. It covers fill, line thickness, arrow, dash pattern and full line style.
 */
using System.Drawing;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    // The previews of styles, which no file of the tree held: written from its callers.
    public interface IGraphicResourcesPreviewService
    {
        void DrawFillStylePreview(FillStyle style, System.Drawing.Graphics graphics, Rectangle bounds);

        void DrawLineThicknessPreview(double lineThickness, System.Drawing.Graphics graphics, Rectangle bounds);

        void DrawArrowStylePreview(ArrowStyle style, System.Drawing.Graphics graphics, Rectangle bounds);

        /// <summary>
        /// Takes the raw dash numbers rather than a preset, so any pattern can be previewed.
        /// </summary>
        void DrawLineDashPatternPreview(double[] dashPattern, System.Drawing.Graphics graphics, Rectangle bounds);

        /// <summary>
        /// Only the full line style preview is also given the LineStyleSettings.
        /// </summary>
        void DrawLineStylePreview(LineStyle lineStyle, LineStyleSettings lineStyleSettings, System.Drawing.Graphics graphics, Rectangle bounds);
    }
}
