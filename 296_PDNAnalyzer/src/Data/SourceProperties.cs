/*
 * Holds the limits of a source pin model, all zero until set: minimum DC voltage, maximum
 * resistance, maximum DC current, and maximum per-pin currents for power and ground pins.
 */
namespace PDNAnalyzer.Data
{
    public class SourceProperties
    {
        double minDCVoltage;
        double maxResistance;
        double maxDCCurrent;
        double maxPwrPinCurrent;
        double maxGndPinCurrent;
        public SourceProperties()
        {
            minDCVoltage = 0;
            maxResistance = 0;
            maxDCCurrent = 0;
            maxPwrPinCurrent = 0;
            maxGndPinCurrent = 0;
        }

        public double MinDCVoltage { get => minDCVoltage; set => minDCVoltage = value; }

        public double MaxResistance { get => maxResistance; set => maxResistance = value; }

        public double MaxDCCurrent { get => maxDCCurrent; set => maxDCCurrent = value; }

        /// <summary>
        /// MaxPinCurrent reads and writes the power-pin field maxPwrPinCurrent.
        /// </summary>
        public double MaxPinCurrent { get => maxPwrPinCurrent; set => maxPwrPinCurrent = value; }

        public double MaxGndPinCurrent { get => maxGndPinCurrent; set => maxGndPinCurrent = value; }

    }
}
