/*
 * Maps a wire bond connect style to "Wedge" or "Ball".
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts wirebond endpoint kind to string.
/// </summary>
internal class PcbWirebondEndpointTypeConverter : PcbValueConverter<RT_PCB.TWirebondConnectStyle>
{
    public override string ToString(RT_PCB.TWirebondConnectStyle value, IPcbComparisonContext context)
    {
        // Values other than wcsWedge and wcsBall give "Unknown". The context is not read.
        return value switch
        {
            RT_PCB.TWirebondConnectStyle.wcsWedge => "Wedge",
            RT_PCB.TWirebondConnectStyle.wcsBall => "Ball",
            _ => "Unknown"
        };
    }
}
