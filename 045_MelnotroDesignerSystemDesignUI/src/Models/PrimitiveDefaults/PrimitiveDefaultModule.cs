using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using EntryType = Rt_SystemDesign.EntryType;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// Defaults of a module: its designator and title, size, border, fill and the border presets offered for it.
    /// </summary>
    public class PrimitiveDefaultModule
    {
        public PrimitiveDefaultLinkedProperty Designator { get; set; } = new PrimitiveDefaultLinkedProperty();
        public PrimitiveDefaultLinkedProperty Title { get; set; } = new PrimitiveDefaultLinkedProperty();
        public Size Size { get; set; }
        public LineStyle BorderStyle { get; set; } = new LineStyle();
        public Color FillStyle { get; set; }
        public IEnumerable<LineDashPatternPreset> BorderLineDashPatterns { get; set; } = new List<LineDashPatternPreset>();
        public IEnumerable<LineThicknessPreset> BorderLineThicknesses { get; set; } = new List<LineThicknessPreset>();
    }

    /// <summary>
    /// Defaults of a module entry: its designator, line, fill, kind, whether it is a system entry and the line presets offered for it.
    /// </summary>
    public class PrimitiveDefaultModuleEntry : PrimitiveDefaultConnection
    {
        public Color FillStyle { get; set; }
        public EntryType EntryType { get; set; }
        public bool IsSystem { get; set; }
    }
}
