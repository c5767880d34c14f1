/*
 * Gives every connection kind the same four defaults: a designator, a line style, and the dash and
 * thickness presets offered with it. The derived classes add nothing and exist so that each
 * connection kind has its own type.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// Defaults of a connection: its designator, its line and the line presets offered for it.
    /// </summary>
    public abstract class PrimitiveDefaultConnection : IPrimitiveDefaultConnection
    {
        public PrimitiveDefaultLinkedProperty Designator { get; set; } = new PrimitiveDefaultLinkedProperty();
        public LineStyle LineStyle { get; set; } = new LineStyle();
        /// <summary>
        /// Both preset lists start empty, not null, and the setters accept any sequence, which is
        /// kept as given.
        /// </summary>
        public IEnumerable<LineDashPatternPreset> LineDashPatterns { get; set; } = new List<LineDashPatternPreset>();
        public IEnumerable<LineThicknessPreset> LineThicknesses { get; set; } = new List<LineThicknessPreset>();
    }

    public class PrimitiveDefaultDirectConnection : PrimitiveDefaultConnection
    {
    }

    public class PrimitiveDefaultWireConnection : PrimitiveDefaultConnection
    {
    }

    public class PrimitiveDefaultHarnessConnection : PrimitiveDefaultConnection
    {
    }
}
