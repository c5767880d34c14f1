/*
 * Maps a power object style to a short label. Plain styles lose their ePower prefix, for example
 * ePowerGndEarth becomes GndEarth. GOST styles keep GOST but drop Power, for example
 * eGOSTPowerGndPower becomes GOSTGndPower. The context is unused.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchPowerObjectStyleConverter : IValueConverter<TPowerObjectStyle>
    {
        string IValueConverter<TPowerObjectStyle>.ToString(TPowerObjectStyle value, IComparisonContext context)
        {
            // Unlisted values fall back to Enum.ToString, giving the full member name or the
            // number if undefined.
            return value switch
            {
                TPowerObjectStyle.ePowerCircle => "Circle",
                TPowerObjectStyle.ePowerArrow => "Arrow",
                TPowerObjectStyle.ePowerBar => "Bar",
                TPowerObjectStyle.ePowerWave => "Wave",
                TPowerObjectStyle.ePowerGndPower => "GndPower",
                TPowerObjectStyle.ePowerGndSignal => "GndSignal",
                TPowerObjectStyle.ePowerGndEarth => "GndEarth",
                TPowerObjectStyle.eGOSTPowerArrow => "GOSTArrow",
                TPowerObjectStyle.eGOSTPowerGndPower => "GOSTGndPower",
                TPowerObjectStyle.eGOSTPowerGndEarth => "GOSTGndEarth",
                TPowerObjectStyle.eGOSTPowerBar => "GOSTBar",
                _ => value.ToString()
            };
        }
    }
}
