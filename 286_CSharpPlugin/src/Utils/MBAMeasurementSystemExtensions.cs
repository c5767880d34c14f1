/*
 * Gives the unit label for a measurement system: millimetres for metric and mils (thousandths of
 * an inch) for imperial, otherwise "Unknown".
 */
using RT_MBA.Types;

namespace CSharpPlugin.Utils
{
    public static class MBAMeasurementSystemExtensions
    {
        public static string ToFriendlyString(this TMBAMeasurementSystem me)
        {
            switch (me)
            {
                case TMBAMeasurementSystem.msMetric:
                    return "mm";

                case TMBAMeasurementSystem.msImperial:
                    return "mil";

                default:
                    return "Unknown";
            }
        }
    }
}
