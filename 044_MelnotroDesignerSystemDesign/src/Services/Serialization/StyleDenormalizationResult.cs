using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using FillStyle = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// A document's stored styles by their ids, which its items name their styles by.
    /// </summary>
    public class StyleDenormalizationResult
    {
        public Dictionary<int, LineStyle> LineStyleIdToLineStyle { get; set; }

        public Dictionary<int, FontStyle> FontStyleIdToFontStyle { get; set; }

        public Dictionary<int, ArrowStyle> ArrowStyleIdToArrowStyle { get; set; }

        public Dictionary<int, FillStyle> FillStyleIdToFillStyle { get; set; }
    }
}
