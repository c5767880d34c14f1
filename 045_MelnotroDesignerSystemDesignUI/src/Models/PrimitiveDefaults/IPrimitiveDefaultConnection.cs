using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// What every connection kind's defaults give (so a connection's defaults can be chosen by its
    /// kind): its designator, its line and the line presets offered for it.
    /// </summary>
    public interface IPrimitiveDefaultConnection
    {
        PrimitiveDefaultLinkedProperty Designator { get; set; }

        LineStyle LineStyle { get; set; }

        IEnumerable<LineDashPatternPreset> LineDashPatterns { get; set; }

        IEnumerable<LineThicknessPreset> LineThicknesses { get; set; }
    }
}
