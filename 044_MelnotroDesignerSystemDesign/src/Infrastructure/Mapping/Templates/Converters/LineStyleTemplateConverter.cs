/*
 * Maps a template line style onto a rendering dash-pattern preset. DashDotted maps to the center
 * preset and Dotted to the phantom preset.
 */
using System;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Converters
{
    public class LineStyleTemplateConverter
    {
        public static LineDashPatternPreset Convert(TemplateLineStyle style)
        {
            switch (style)
            {
                case TemplateLineStyle.DashDotted:
                    return RenderingDefaults.LineStyle.DashPatternPresetCenter;

                case TemplateLineStyle.Dashed:
                    return RenderingDefaults.LineStyle.DashPatternPresetDashed;

                case TemplateLineStyle.Dotted:
                    return RenderingDefaults.LineStyle.DashPatternPresetPhantom;
            }
            // Any style without its own case, including an undefined enum value, gets the solid
            // preset instead of an exception.
            return RenderingDefaults.LineStyle.DashPatternPresetSolid;
        }
    }
}
