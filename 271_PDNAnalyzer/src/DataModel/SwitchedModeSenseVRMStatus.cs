/*
 * Iteration snapshot for a regulator with sense terminals, adding set and sense readings and the
 * V2 change rate to the base status; ToString also prints VSh minus VSl as VSense.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeSenseVRMStatus : SwitchedModeVRMStatus, ISwitchedModeSenseVRMStatus
    {
        public double VSet { get; set; }

        public double VSh { get; set; }

        public double VSl { get; set; }

        public double SmForV2 { get; set; }

        public double ChangeRateV2 { get; set; }

        public override string ToString()
        {
            return $"V0 {V0}, V1 {V1}, V2 {V2}, I1 {I1}, I2 {I2}, SmForI1 {SmForI1}, SmForV2 {SmForV2}, VSet {VSet} VSh {VSh} VSl {VSl}, ChangeRateV2 {ChangeRateV2}, VSense = {VSh-VSl}";
        }
    }
}
