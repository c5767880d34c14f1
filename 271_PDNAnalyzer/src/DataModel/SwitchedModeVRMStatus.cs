/*
 * Plain snapshot of one regulator iteration holding V0, V1, V2, I1, I2 and SmForI1, which ToString
 * prints in that order.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeVRMStatus : ISwitchedModeVRMStatus
    {
        public double V2 { get; set; }

        public double I2 { get; set; }

        public double V1 { get; set; }

        public double V0 { get; set; }

        public double SmForI1 { get; set; }

        public double I1 { get; set; }

        public override string ToString()
        {
            return $"V0 {V0}, V1 {V1}, V2 {V2}, I1 {I1}, I2 {I2}, SmForI1 {SmForI1}";
        }
    }
}
