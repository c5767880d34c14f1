/*
 * Shows a text primitive's absolute rotation in degrees.
 */
using TeldeZa.Contracts.Helpers;
using TeldeZa.Pcb.Context;
using System.Globalization;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts text rotation to string
/// </summary>
internal class PcbTextRotationConverter : PcbValueConverter<RT_PCB.IPCB_Text>
{
    public override string ToString(RT_PCB.IPCB_Text prim, IPcbComparisonContext context)
    {
        // The angle from PcbRotation.GetAbsRotation is rounded to at most two decimals in
        // invariant format and gets a suffix. So 45.5 gives "45.5deg" and 90 gives "90deg".
        return PcbRotation.GetAbsRotation(prim).ToString("0.##", CultureInfo.InvariantCulture) + "deg";
    }
}
