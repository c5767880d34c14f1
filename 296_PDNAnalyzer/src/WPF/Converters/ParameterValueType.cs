/*
 * Physical quantity kinds that WPF converters distinguish when handling values.
 */
namespace PDNAnalyzer.WPF.Converters
{
    internal enum ParameterValueType
    {
        Voltage,
        Current,
        Resistance,
        Power,
        Temperature,
        Percent,
        Length,
    }
}
