/*
 * Maps a primitive's shape kind to a display label. The on-layer shape converter also calls it
 * after parsing its shape text.
 */
using TeldeZa.Pcb.Context;
using System;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts shape kind to string.
/// </summary>
internal class PcbShapeKindConverter : PcbValueConverter<RT_PCB.TShape>
{
    public override string ToString(RT_PCB.TShape value, IPcbComparisonContext context)
    {
        // eRoundRectShape and eRoundedRectangular share the "Rounded Rectangle" label, so a change
        // between those two does not show in this text. Unlisted values give "Unknown".
        return value switch
        {
            RT_PCB.TShape.eRounded => "Rounded",
            RT_PCB.TShape.eRectangular => "Rectangular",
            RT_PCB.TShape.eOctagonal => "Octagonal",
            RT_PCB.TShape.eCircleShape => "Circle",
            RT_PCB.TShape.eArcShape => "Arc",
            RT_PCB.TShape.eTerminator => "Terminator",
            RT_PCB.TShape.eRoundRectShape or RT_PCB.TShape.eRoundedRectangular => "Rounded Rectangle",
            RT_PCB.TShape.eRotatedRectShape => "Rotated Rectangle",
            RT_PCB.TShape.eCustomShape => "Custom Shape",
            _ => "Unknown"
        };
    }
}
