using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using FillStyle = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// The ids a document's styles are stored under when it is saved, by style (the reverse of
    /// StyleDenormalizationResult).
    /// </summary>
    public class StyleNormalizationResult
    {
        public Dictionary<LineStyle, int> LineStylesIds { get; set; } = new Dictionary<LineStyle, int>();

        public Dictionary<FillStyle, int> FillStylesIds { get; set; } = new Dictionary<FillStyle, int>();

        public Dictionary<FontStyle, int> FontStylesIds { get; set; } = new Dictionary<FontStyle, int>();

        public Dictionary<ArrowStyle, int> ArrowStylesIds { get; set; } = new Dictionary<ArrowStyle, int>();
    }
}
