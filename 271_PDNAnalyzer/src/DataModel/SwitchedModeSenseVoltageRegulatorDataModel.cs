/*
 * Regulator model with sense terminals that keeps a per-iteration history of status snapshots and
 * reports convergence from the last two V2 values. The copy constructor carries over the networks,
 * all six terminals, Voltage and Resistance, but not criteria, efficiency settings or history.
 * IsIterative and ChangeRatio are not overridden, so they keep the base defaults of false and 0.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeSenseVoltageRegulatorDataModel : SwitchedModeVoltageRegulatorBaseDataModel, ISwitchedModeSenseVRMDataModel
    {
        private readonly List<ISwitchedModeSenseVRMStatus> iterationHistory = new();

        public SwitchedModeSenseVoltageRegulatorDataModel()
        {
        }

        public SwitchedModeSenseVoltageRegulatorDataModel(ISwitchedModeSenseVRMDataModel copyFrom)
        {
            InNetwork = copyFrom.InNetwork;
            OutNetwork = copyFrom.OutNetwork;
            InPlusTerminal = copyFrom.InPlusTerminal;
            OutPlusTerminal = copyFrom.OutPlusTerminal;
            InMinusTerminal = copyFrom.InMinusTerminal;
            OutMinusTerminal = copyFrom.OutMinusTerminal;
            SenseMinusTerminal = copyFrom.SenseMinusTerminal;
            SensePlusTerminal = copyFrom.SensePlusTerminal;
            Voltage = copyFrom.Voltage;
            Resistance = copyFrom.Resistance;
        }

        public override bool IsStabilized
        {
            get
            {
                // Convergence needs two snapshots; with zero or one the model reports not
                // stabilized.
                if (iterationHistory.Count <= 1)
                {
                    return false;
                }

                var currentIterationStatus = iterationHistory[iterationHistory.Count - 1];
                var previousIterationStatus = iterationHistory[iterationHistory.Count - 2];
                var change = Math.Abs(currentIterationStatus.V2 - previousIterationStatus.V2);
                ((SwitchedModeSenseVRMStatus)currentIterationStatus).ChangeRateV2 = change / Math.Abs(currentIterationStatus.V2);
                return change / Math.Abs(currentIterationStatus.V2) < Consts.Simulation.VRMIterationChangeRatioLimit;
            }
        }

        public override DeviceType DeviceType => DeviceType.SMPSSenseVoltageRegulator;

        public ITerminalDataModel SensePlusTerminal
        {
            get => GetTerminal(TerminalKind.SensePlus);
            set => SetTerminal(TerminalKind.SensePlus, value);
        }

        public ITerminalDataModel SenseMinusTerminal
        {
            get => GetTerminal(TerminalKind.SenseMinus);
            set => SetTerminal(TerminalKind.SenseMinus, value);
        }

        IReadOnlyList<ISwitchedModeSenseVRMStatus> ISwitchedModeSenseVRMDataModel.IterationHistory => iterationHistory;

        /// <summary>
        /// Same list as the read-only interface view; this mutable view is the one through which
        /// entries can be added.
        /// </summary>
        public List<ISwitchedModeSenseVRMStatus> IterationHistory => iterationHistory;
    }
}
