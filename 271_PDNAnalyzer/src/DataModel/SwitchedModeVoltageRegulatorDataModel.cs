/*
 * Switched-mode regulator model whose iteration only matters when EnableEfficiency is on: then it
 * is iterative, keeps a history of status snapshots and measures convergence as the relative
 * change in I1 between the last two. With efficiency off it is non-iterative, always stabilized
 * and reports a change ratio of 0. The copy constructor copies the networks, the four terminals,
 * Voltage and Resistance but not EnableEfficiency, so a copy starts non-iterative.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeVoltageRegulatorDataModel : SwitchedModeVoltageRegulatorBaseDataModel, ISwitchedModeVRMDataModel
    {
        private readonly List<ISwitchedModeVRMStatus> iterationHistory = new();

        public SwitchedModeVoltageRegulatorDataModel()
        {
        }

        public SwitchedModeVoltageRegulatorDataModel(ISwitchedModeVRMDataModel copyFrom)
        {
            this.InNetwork = copyFrom.InNetwork;
            this.OutNetwork = copyFrom.OutNetwork;
            this.InPlusTerminal = copyFrom.InPlusTerminal;
            this.OutPlusTerminal = copyFrom.OutPlusTerminal;
            this.InMinusTerminal = copyFrom.InMinusTerminal;
            this.OutMinusTerminal = copyFrom.OutMinusTerminal;
            this.Voltage = copyFrom.Voltage;
            this.Resistance = copyFrom.Resistance;
        }

        public override DeviceType DeviceType => DeviceType.SMPSVoltageRegulator;

        public override bool IsStabilized
        {
            get
            {
                if (!this.EnableEfficiency)
                {
                    return true;
                }

                // Fewer than two snapshots cannot show convergence, so this is false here and
                // ChangeRatio returns double.MaxValue.
                if (iterationHistory.Count <= 1)
                {
                    return false;
                }

                ISwitchedModeVRMStatus currentIterationStatus = iterationHistory[iterationHistory.Count - 1];
                ISwitchedModeVRMStatus previousIterationStatus = iterationHistory[iterationHistory.Count - 2];
                // This is the same ratio ChangeRatio returns, compared against the limit. Example:
                // I1 going from 2.0 to 2.1 gives 0.1 / 2.1 ≈ 0.048.
                return (Math.Abs(currentIterationStatus.I1 - previousIterationStatus.I1) / Math.Abs(currentIterationStatus.I1)) < Consts.Simulation.VRMIterationChangeRatioLimit;
            }
        }

        public override bool IsIterative => EnableEfficiency;

        public override double ChangeRatio
        {
            get
            {
                if (!this.EnableEfficiency)
                {
                    return 0;
                }

                if (iterationHistory.Count <= 1)
                {
                    // double.MaxValue keeps the ratio above any limit until two snapshots exist.
                    return double.MaxValue;
                }

                ISwitchedModeVRMStatus currentIterationStatus = iterationHistory[iterationHistory.Count - 1];
                ISwitchedModeVRMStatus previousIterationStatus = iterationHistory[iterationHistory.Count - 2];
                return (Math.Abs(currentIterationStatus.I1 - previousIterationStatus.I1) / Math.Abs(currentIterationStatus.I1));
            }
        }

        IReadOnlyList<ISwitchedModeVRMStatus> ISwitchedModeVRMDataModel.IterationHistory => iterationHistory;

        public List<ISwitchedModeVRMStatus> IterationHistory => iterationHistory;
    }
}
