/*
 * Maps a pad mode to the label users see for pad stack modes.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPadMode
    /// </summary>
    internal class PcbPadStackModeConverter : PcbValueConverter<RT_PCB.TPadMode>
    {
        public override string ToString(RT_PCB.TPadMode value, IPcbComparisonContext context)
        {
            // The labels do not follow the member names: LocalStack reads "Top-Middle-Bottom" and
            // ExternalStack reads "Full Stack". Anything else is "Unknown".
            return value switch
            {
                RT_PCB.TPadMode.ePadMode_Simple => "Simple",
                RT_PCB.TPadMode.ePadMode_LocalStack => "Top-Middle-Bottom",
                RT_PCB.TPadMode.ePadMode_ExternalStack => "Full Stack",
                _ => "Unknown",
            };
        }
    }
}
