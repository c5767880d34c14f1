using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts a power object style to report text.
    /// </summary>
    internal class SchPowerObjectStyleConverter : IValueConverter<TPowerObjectStyle>
    {
        string IValueConverter<TPowerObjectStyle>.ToString(TPowerObjectStyle value, IComparisonContext context)
        {
            return value switch
            {
                TPowerObjectStyle.ePowerCircle => "Circle",
                TPowerObjectStyle.ePowerArrow => "Arrow",
                TPowerObjectStyle.ePowerBar => "Bar",
                TPowerObjectStyle.ePowerWave => "Wave",
                TPowerObjectStyle.ePowerObjectGndPower => "GndPower",
                TPowerObjectStyle.ePowerObjectGndSignal => "GndSignal",
                TPowerObjectStyle.ePowerObjectGndEarth => "GndEarth",
                TPowerObjectStyle.ePowerObjectGOSTArrow => "GOSTArrow",
                TPowerObjectStyle.ePowerObjectGOSTGndPower => "GOSTGndPower",
                TPowerObjectStyle.ePowerObjectGOSTGndEarth => "GOSTGndEarth",
                TPowerObjectStyle.ePowerObjectGOSTBar => "GOSTBar",
                _ => value.ToString()
            };
        }
    }
}
