/*
 * Maps a signal start level to "Low Level" or "High Level".
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts signal start level to string.
/// </summary>
internal class PcbStartLevelConverter : PcbValueConverter<RT_PCB.TSignalLevel>
{
    public override string ToString(RT_PCB.TSignalLevel value, IPcbComparisonContext context)
    {
        // Any other value gives "Unknown", and the context is not read.
        return value switch
        {
            RT_PCB.TSignalLevel.eLowLevel => "Low Level",
            RT_PCB.TSignalLevel.eHighLevel => "High Level",
            _ => "Unknown"
        };
    }
}
