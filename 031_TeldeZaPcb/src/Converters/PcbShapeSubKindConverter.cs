/*
 * Maps a shape sub-kind to a display label.
 */
using TeldeZa.Pcb.Context;
using System;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts shape sub-kind to string.
/// </summary>
internal class PcbShapeSubKindConverter : PcbValueConverter<RT_PCB.TShapeSubKind>
{
    public override string ToString(RT_PCB.TShapeSubKind value, IPcbComparisonContext context)
    {
        // eNoKind gives "None", but the on-layer shape converter never passes eNoKind here and
        // shows the main shape kind instead. Unlisted values give "Unknown".
        return value switch
        {
            RT_PCB.TShapeSubKind.eNoKind => "None",
            RT_PCB.TShapeSubKind.eOctagonalFinger => "Octagonal Finger",
            RT_PCB.TShapeSubKind.eRoundedFinger => "Rounded Finger",
            RT_PCB.TShapeSubKind.eRoundedRectangle => "Rounded Rectangle",
            RT_PCB.TShapeSubKind.eChamferedRectangle => "Chamfered Rectangle",
            _ => "Unknown"
        };
    }
}
