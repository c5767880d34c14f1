/*
 * Copies a graphics-layer thickness preset field by field into a new Rt_SystemDesign preset: Id,
 * IsSystem, Name and Thickness. The preset passed in must not be null.
 */
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public static class LineThicknessPresetConverter
    {
        public static LineThicknessPreset ConvertTo(Graphics.LineStyles.LineThicknessPreset preset)
        {
            return new LineThicknessPreset
            {
                Id = preset.Id,
                IsSystem = preset.IsSystem,
                Name = preset.Name,
                Thickness = preset.Thickness
            };
        }
    }
}
