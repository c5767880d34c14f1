/*
 * Maps a template line size onto a rendering thickness preset for lines built from sheet
 * templates.
 */
using System;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Converters
{
    public class LineThicknessTemplateConverter
    {
        public static LineThicknessPreset Convert(TemplateLineSize size)
        {
            switch (size)
            {
                // Each named size steps up one preset: ZeroSize gives thin, Small normal, and
                // Large the second thick preset.
                case TemplateLineSize.ZeroSize:
                    return RenderingDefaults.LineStyle.ThicknessPresetThin;
                case TemplateLineSize.Small:
                    return RenderingDefaults.LineStyle.ThicknessPresetNormal;
                case TemplateLineSize.Large:
                    return RenderingDefaults.LineStyle.ThicknessPresetThick2;
                // Any other size gets the plain thick preset rather than an exception, so Large is
                // the only way to reach Thick2.
                default:
                    return RenderingDefaults.LineStyle.ThicknessPresetThick;
            }
        }
    }
}
