/*
 * Copies the Id, Name and DashPattern of a graphics dash-pattern preset into the messaging
 * LineDashPatternPreset; only that direction is provided.
 */
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;

public static class LineDashPatternPresetConveter
{
    public static LineDashPatternPreset ConvertTo(Graphics.LineStyles.LineDashPatternPreset preset)
    {
        return new LineDashPatternPreset
        { 
            Id = preset.Id,
            Name = preset.Name,
            DashPattern = preset.DashPattern,

        };
    }
}
