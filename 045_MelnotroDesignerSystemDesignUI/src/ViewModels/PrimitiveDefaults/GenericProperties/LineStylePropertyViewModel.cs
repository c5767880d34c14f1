/*
 * Edits a line style of the document defaults through the generic property base. It also carries
 * the dash pattern and thickness presets the editor offers, the same preset types a connection
 * default holds.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties
{
    /// <summary>
    /// A line style of the defaults, with the dash and thickness presets offered for it.
    /// </summary>
    public class LineStylePropertyViewModel : PropertyViewModel<LineStyle>
    {
        public LineStylePropertyViewModel(string caption, string group,
            IEnumerable<LineDashPatternPreset> dashPatterns, IEnumerable<LineThicknessPreset> thicknesses,
            DocumentDefault model, Expression<Func<DocumentDefault, LineStyle>> selector)
            : base(caption, group, model, selector)
        {
            // The presets are stored as given, with no copy or null check, so a caller passing a
            // connection's lists shares those same sequences.
            DashPatterns = dashPatterns;
            Thicknesses = thicknesses;
        }

        public IEnumerable<LineDashPatternPreset> DashPatterns { get; }

        public IEnumerable<LineThicknessPreset> Thicknesses { get; }
    }
}
