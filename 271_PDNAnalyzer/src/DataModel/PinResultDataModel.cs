/*
 * Immutable record of one pin's simulated voltage and current, set in the constructor.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    class PinResultDataModel : IPinResultDataModel
    {
        public PinResultDataModel(IPinDataModel pin, double voltage, double current)
        {
            Pin = pin;
            Voltage = voltage;
            Current = current;
        }

        public IPinDataModel Pin { get; }

        public double Voltage { get; }

        public double Current { get; }
    }
}
