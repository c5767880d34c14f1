/*
 * Maps a signal stimulus type to a readable label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts stimulus type to string.
/// </summary>
internal class PcbStimulusTypeConverter : PcbValueConverter<RT_PCB.TStimulusType>
{
    public override string ToString(RT_PCB.TStimulusType value, IPcbComparisonContext context)
    {
        // Constant level, single pulse and periodic pulse each get a spaced label. Any other value
        // gives "Unknown", and the context is not read.
        return value switch
        {
            RT_PCB.TStimulusType.eConstantLevel => "Constant Level",
            RT_PCB.TStimulusType.eSinglePulse => "Single Pulse",
            RT_PCB.TStimulusType.ePeriodicPulse => "Periodic Pulse",
            _ => "Unknown"
        };
    }
}
