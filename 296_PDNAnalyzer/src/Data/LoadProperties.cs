/*
 * Holds the limits of a load pin model: maximum DC current, minimum resistance and minimum DC
 * voltage, all starting at zero, plus a UseCurrent flag that starts true.
 */
namespace PDNAnalyzer.Data
{
    public class LoadProperties
    {
        double maxDCCurrent;
        double minResistance;
        double minDCVoltage;
        bool useCurrent = true;
        public LoadProperties()
        {
            maxDCCurrent = 0;
            minResistance = 0;
            minDCVoltage = 0;
        }
        public bool UseCurrent { get => useCurrent; set => useCurrent = value; }
        public double MaxDCCurrent { get => maxDCCurrent; set => maxDCCurrent = value; }
        public double MinResistance { get => minResistance; set => minResistance = value; }
        public double MinDCVoltage { get => minDCVoltage; set => minDCVoltage = value; }

    }
}
