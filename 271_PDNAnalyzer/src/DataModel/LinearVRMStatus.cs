/*
 * Holds one iteration's values for a linear regulator. The regulator appends these to its history
 * and compares Vin across the last two entries.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal class LinearVRMStatus : ILinearVRMStatus
    {
        public double V2 { get; set; }

        public double Sm { get; set; }

        public double Vin { get; set; }

        public double VRef { get; set; }

        public double VSet { get; set; }
    }
}
