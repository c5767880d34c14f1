/*
 * Linear voltage regulator model whose In, Out and Ref terminals live in the base terminal table.
 * Each solver iteration's status is appended to IterationHistory, and IsStabilized and ChangeRatio
 * compare the Vin of the last two entries. Convergence can therefore be judged only after two
 * iterations, and a regulator with zero Voltage is not iterated and counts as settled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel
{
    internal class LinearVoltageRegulatorDataModel : VoltageRegulatorDataModel, ILinearVoltageRegulatorDataModel
    {
        private readonly List<ILinearVRMStatus> iterationHistory = new();

        public double QuiescentCurrent { get; set; } = 1E-6;

        public double MaxPowerDissipationCriteria { get; set; } = 5;

        public LinearVoltageRegulatorDataModel()
        {
        }

        /// <summary>
        /// Copies terminals and electrical values only, so the copy starts with an empty history
        /// and the default MaxPowerDissipationCriteria.
        /// </summary>
        public LinearVoltageRegulatorDataModel(ILinearVoltageRegulatorDataModel copyFrom)
        {
            InNetwork = copyFrom.InNetwork;
            OutNetwork = copyFrom.OutNetwork;
            InTerminal = copyFrom.InTerminal;
            OutTerminal = copyFrom.OutTerminal;
            RefTerminal = copyFrom.RefTerminal;
            Voltage = copyFrom.Voltage;
            Resistance = copyFrom.Resistance;
            QuiescentCurrent = copyFrom.QuiescentCurrent;
        }

        public ITerminalDataModel InTerminal
        {
            get => GetTerminal(TerminalKind.In);
            set => SetTerminal(TerminalKind.In, value);
        }

        public ITerminalDataModel OutTerminal
        {
            get => GetTerminal(TerminalKind.Out);
            set => SetTerminal(TerminalKind.Out, value);
        }

        public ITerminalDataModel RefTerminal
        {
            get => GetTerminal(TerminalKind.Ref);
            set => SetTerminal(TerminalKind.Ref, value);
        }

        IReadOnlyList<ILinearVRMStatus> ILinearVoltageRegulatorDataModel.IterationHistory => iterationHistory;

        public List<ILinearVRMStatus> IterationHistory => iterationHistory;

        public override DeviceType DeviceType => DeviceType.LinearVoltageRegulator;

        /// <summary>
        /// Resistance is divided by the sum of the inverse pin counts. For example, Resistance 0.1
        /// with two In pins and four Out pins gives 0.1 / (0.5 + 0.25) ≈ 0.133.
        /// </summary>
        public override double ResistPinValue => Resistance / ((1.0 / InTerminal.Pins.Count()) + (1.0 / OutTerminal.Pins.Count()));

        public override bool IsStabilized
        {
            get
            {
                if (Voltage == 0)
                {
                    return true;
                }

                if (iterationHistory.Count > 1)
                {
                    var latest = iterationHistory[^1];
                    var previous = iterationHistory[^2];

                    // This is the relative change of Vin, which must fall below the configured
                    // limit. For example, a previous 5.0 and a latest 5.05 give 0.05 / 5.05 ≈
                    // 0.0099.
                    return Math.Abs(latest.Vin - previous.Vin) / Math.Abs(latest.Vin) < Consts.Simulation.VRMIterationChangeRatioLimit;
                }

                return false;
            }
        }

        public override double ChangeRatio
        {
            get
            {
                if (Math.Abs(Voltage) < double.Epsilon)
                {
                    return 0;
                }

                if (iterationHistory.Count > 1)
                {
                    var latest = iterationHistory[^1];
                    var previous = iterationHistory[^2];

                    return Math.Abs(latest.Vin - previous.Vin) / Math.Abs(latest.Vin);
                }

                // With fewer than two entries the ratio is reported as the largest double, so it
                // never looks converged.
                return double.MaxValue;
            }
        }

        public override ITerminalDataModel SourceOut => OutTerminal;

        /// <summary>
        /// Ref serves as the reference for both the source side (Out) and the load side (In).
        /// </summary>
        public override ITerminalDataModel SourceRef => RefTerminal;

        public override ITerminalDataModel LoadIn => InTerminal;

        public override ITerminalDataModel LoadRef => RefTerminal;

        public override bool IsIterative => Math.Abs(Voltage) > double.Epsilon;
    }
}
