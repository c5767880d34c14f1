using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// Defaults of a drawn line: its line style and the line presets offered for it.
    /// </summary>
    public class PrimitiveDefaultLine
    {
        public LineStyle LineStyle { get; set; } = new LineStyle();

        public IEnumerable<LineDashPatternPreset> LineDashPatterns { get; set; } = new List<LineDashPatternPreset>();

        public IEnumerable<LineThicknessPreset> LineThicknesses { get; set; } = new List<LineThicknessPreset>();
    }

    /// <summary>
    /// Defaults of a closed shape: its outline, its fill colour and the line presets offered.
    /// </summary>
    public abstract class PrimitiveDefaultFilledShape : PrimitiveDefaultLine
    {
        public Color FillStyle { get; set; }
    }

    public class PrimitiveDefaultCircle : PrimitiveDefaultFilledShape
    {
    }

    public class PrimitiveDefaultRectangle : PrimitiveDefaultFilledShape
    {
    }

    public class PrimitiveDefaultRegion : PrimitiveDefaultFilledShape
    {
    }

    /// <summary>
    /// Defaults of an arc: its line, and its centre, radius and start and end angles (degrees).
    /// </summary>
    public class PrimitiveDefaultArc : PrimitiveDefaultLine
    {
        public Point CenterPoint { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }
    }

    /// <summary>
    /// Defaults of a functional block: its size, border and fill colour.
    /// </summary>
    public class PrimitiveDefaultFunctionalBlock
    {
        public Size Size { get; set; }

        public LineStyle LineStyle { get; set; } = new LineStyle();

        public Color FillStyle { get; set; }
    }

    /// <summary>
    /// Defaults of a power port: its designator, its line and the line presets offered for it.
    /// </summary>
    public class PrimitiveDefaultPowerPort
    {
        public PrimitiveDefaultLinkedProperty Designator { get; set; } = new PrimitiveDefaultLinkedProperty();

        public LineStyle LineStyle { get; set; } = new LineStyle();

        public IEnumerable<LineDashPatternPreset> LineDashPatterns { get; set; } = new List<LineDashPatternPreset>();

        public IEnumerable<LineThicknessPreset> LineThicknesses { get; set; } = new List<LineThicknessPreset>();
    }

    /// <summary>
    /// Defaults of a placed component: the texts shown beside it (designator and comment).
    /// </summary>
    public class PrimitiveDefaultPlaceableComponent
    {
        public PrimitiveDefaultLinkedProperty Designator { get; set; } = new PrimitiveDefaultLinkedProperty();

        public PrimitiveDefaultLinkedProperty Comment { get; set; } = new PrimitiveDefaultLinkedProperty();
    }
}
