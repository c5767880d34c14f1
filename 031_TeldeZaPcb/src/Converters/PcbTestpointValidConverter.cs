/*
 * Maps a test point validity setting to a label.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts TTestpointValid enum to string
/// </summary>
internal class PcbTestpointValidConverter : PcbValueConverter<RT_PCB.TTestpointValid>
{
    public override string ToString(RT_PCB.TTestpointValid value, IPcbComparisonContext context)
    {
        // These labels keep the member spelling without spaces, so eRequireAtLeafs gives
        // "RequireAtLeafs". Unlisted values give "Unknown".
        return value switch
        {
            RT_PCB.TTestpointValid.eIgnore => "Ignore",
            RT_PCB.TTestpointValid.eInvalid => "Invalid",
            RT_PCB.TTestpointValid.eRequire => "Require",
            RT_PCB.TTestpointValid.eRequireAtLeafs => "RequireAtLeafs",
            _ => "Unknown"
        };
    }
}
