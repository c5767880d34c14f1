/*
 * Converts line styles between the graphics layer and Rt_SystemDesign, passing colours through
 * ColorConverter. The third method copies a graphics style and applies optional colour, thickness
 * and dash overrides. Thickness and dash values are looked up from the preset lists in the
 * settings.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters
{
    public static class LineStyleConverter
    {
        public static LineStyle ConvertTo(Graphics.LineStyles.LineStyle lineStyle)
        {
            if (lineStyle == null)
            {
                // A null graphics style yields default(LineStyle) instead of a converted object.
                return default;
            }

            return new LineStyle
            {
                Color = ColorConverter.ConvertTo(lineStyle.Color),
                Thickness = lineStyle.Thickness,
                DashPattern = lineStyle.DashPattern,
                DashPatternPresetId = lineStyle.DashPatternPresetId,
                ThicknessPresetId = lineStyle.ThicknessPresetId
            };
        }

        public static Graphics.LineStyles.LineStyle ConvertFrom(LineStyle lineStyle)
        {
            return new Graphics.LineStyles.LineStyle
            {
                Color = ColorConverter.ConvertFrom(lineStyle.Color),
                Thickness = lineStyle.Thickness,
                DashPattern = lineStyle.DashPattern,
                DashPatternPresetId = lineStyle.DashPatternPresetId,
                ThicknessPresetId = lineStyle.ThicknessPresetId
            };
        }

        /// <summary>
        /// A null source returns RenderingDefaults.DefaultLineStyle and ignores every override.
        /// lineStyleSettings is read only when a preset Id is given.
        /// </summary>
        public static Graphics.LineStyles.LineStyle ConvertFrom(Graphics.LineStyles.LineStyle lineStyle, LineStyleSettings lineStyleSettings,
            uint? color = null, int? thicknessPresetId = null, int? dashPatternPresetId = null)
        {
            if (lineStyle == null)
            {
                return RenderingDefaults.DefaultLineStyle;
            }

            // Overrides are written to this new object, so the source style is left unchanged.
            Graphics.LineStyles.LineStyle resLineStyle = new Graphics.LineStyles.LineStyle(lineStyle, 1);

            if (color.HasValue)
            {
                resLineStyle.Color = ColorConverter.ConvertFrom(color.Value);
            }

            if (thicknessPresetId.HasValue)
            {
                resLineStyle.ThicknessPresetId = thicknessPresetId.Value;
                // The preset Id is stored, and the matching preset's thickness is copied with it.
                // The Id must exist in ThicknessPresets.
                resLineStyle.Thickness = lineStyleSettings.ThicknessPresets.FirstOrDefault(x => x.Id == thicknessPresetId.Value).Thickness;
            }

            if (dashPatternPresetId.HasValue)
            {
                resLineStyle.DashPatternPresetId = dashPatternPresetId.Value;
                // Likewise, the dash pattern comes from the preset with this Id, which must exist
                // in DashPatternPresets.
                resLineStyle.DashPattern = lineStyleSettings.DashPatternPresets.FirstOrDefault(x => x.Id == dashPatternPresetId.Value).DashPattern;
            }

            return resLineStyle;
        }
    }
}
