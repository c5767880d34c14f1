/*
 * Models a switched-mode regulator with sense terminals and solves its operating point iteratively
 * against the circuit simulation. Each iteration is one entry in IterStatusHistory.
 * ResetIterateStatus seeds a single entry, UpdateIterateStatusFromSimulation appends one built
 * from measured pin voltages and currents, and AdjustIterateStatusForNextSimulation clamps the
 * newest entry's V2 and I1 so they move at most one step from the previous entry. Step sizes halve
 * whenever a value reverses direction, and convergence is judged on the relative change of V2.
 * Reset must run before any update, because an update reads the last entry.
 */
using System;
using System.Collections.Generic;
using PDNA.Common;
using System.Linq;
namespace PDNA.DataModel
{
    public class SwitchedModeSenseVRMModel : SwitchedModeVRMModelBase
    {
        public override DeviceType DeviceType => DeviceType.SMPSVRMSense;
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel? SensePlusTerminal
        {
            get => GetTerminal(TerminalKind.SensePlus);
            set => SetTerminal(TerminalKind.SensePlus, value);
        }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel? SenseMinusTerminal
        {
            get => GetTerminal(TerminalKind.SenseMinus);
            set => SetTerminal(TerminalKind.SenseMinus, value);
        }
        /// <summary>
        /// The newest entry is last and index ^2 is the one before it. The list is null until
        /// ResetIterateStatus runs.
        /// </summary>
        public IList<SwitchedModeSenseVRMStatusValues> IterStatusHistory { get; private set; }
        public override bool IsIterative()
        {
            return true;
        }

        public override bool IsStablelized()
        {
            // A single entry is only the seed, so there is nothing to compare yet.
            if (IterStatusHistory.Count <= 1)
            {
                return false;
            }

            var current = IterStatusHistory[^1];
            var previous = IterStatusHistory[^2];
            var change = Math.Abs(current.V2 - previous.V2);
            // Besides answering, this stores the relative V2 change on the newest entry; for
            // example, V2 going from 1.00 to 1.02 gives 0.02 / 1.02 ≈ 0.0196. If V2 is zero the
            // ratio is infinite or NaN, and the comparison is false.
            current.ChangeRateV2 = change / Math.Abs(current.V2);
            return change / Math.Abs(current.V2) < SimulationConsts.VRMIterationChangeRatioLimit;
        }

        /// <summary>
        /// Computes the same ratio as IsStablelized but returns it instead of comparing it;
        /// MaxValue means no comparison is possible yet.
        /// </summary>
        public override double GetChangeRatio()
        {
            if (this.IterStatusHistory.Count <= 1)
            {
                return double.MaxValue;
            }

            var current = IterStatusHistory[^1];
            var previous = IterStatusHistory[^2];
            var change = Math.Abs(current.V2 - previous.V2);
            current.ChangeRateV2 = change / Math.Abs(current.V2);
            return change / Math.Abs(current.V2);
        }

        public override void ResetIterateStatus(IEnumerable<Tuple<string, double>> netNorminalVoltage, IEnumerable<VoltageRegulatorModel> vrms)
        {
            if (this.IterStatusHistory == null)
            {
                this.IterStatusHistory = new List<SwitchedModeSenseVRMStatusValues>();
            }
            // Clearing makes every reset start from a single seed entry, even when the list holds
            // a previous run.
            IterStatusHistory.Clear();
            var initiStatus = new SwitchedModeSenseVRMStatusValues();
            //Initial output voltage equals to VoltageParameter
            initiStatus.VSet = VoltageParameter;
            initiStatus.VSh = VoltageParameter;
            //Initial sense minus equals to 0, make hypothesis that VSh equals to VSet
            initiStatus.VSl = 0;
            //Borrow from SwitchedModeVRM, initial vin and vref are just 0
            initiStatus.V0 = 0;
            initiStatus.V1 = 0;
            //Initial current equals to half of MaxCurrentCriteria
            initiStatus.I2 = MaxCurrentCriteria / 2;
            // V2 is computed while V0 and V1 are still 0, before the nominal input voltages are
            // looked up below.
            initiStatus.V2 = SwitchedModeSenseVRMStatusValues.CalculateV2(initiStatus, null);
            // The first tuple whose name matches the input terminal's net supplies that input's
            // voltage; with no match, the input stays at 0.
            var inPlusToBeInitiated = netNorminalVoltage.FirstOrDefault(x => x.Item1 == InPlusTerminal.Net.Name);
            if (inPlusToBeInitiated != null)
            {
                initiStatus.V1 = inPlusToBeInitiated.Item2;
            }
            var inMinusToBeInitiated = netNorminalVoltage.FirstOrDefault(x => x.Item1 == InMinusTerminal.Net.Name);
            if (inMinusToBeInitiated != null)
            {
                initiStatus.V0 = inMinusToBeInitiated.Item2;
            }
            // For example, with V2 at 1.0, I2 at 10, V1 at 12, V0 at 0 and efficiency 0.9, I1 = 10
            // / 10.8 ≈ 0.926.
            if (EnableEfficiency)
            {
                initiStatus.I1 = SwitchedModeVRMStatusValues.CalculateI1(initiStatus, EfficiencyParameter);
            }
            else
            {
                initiStatus.I1 = FixedCurrentParameter;
            }
            // Zero also arises in fixed-current mode when FixedCurrentParameter is 0, and that
            // case is forced up the same way.
            if (initiStatus.I1 == 0)
            {
                //InMin is GND net which the norminal voltage equals to zero
                //Force I1 to be a very small value
                initiStatus.I1 = 1E-06;
            }
            IterStatusHistory.Add(initiStatus);
        }

        public override void UpdateIterateStatusFromSimulation(IEnumerable<VirtualPinResult> pinsResult)
        {
            // Uses the previous entry; this fails if ResetIterateStatus has not run.
            var stat = IterStatusHistory.Last();
            var newStat = new SwitchedModeSenseVRMStatusValues();
            // Each voltage is the average over the terminal's matched pins.
            newStat.V1 = GetPinsResult(pinsResult, InPlusTerminal.Pins).Select(x => x.Voltage).Average();
            newStat.V0 = GetPinsResult(pinsResult, InMinusTerminal.Pins).Select(x => x.Voltage).Average();
            newStat.VSh = GetPinsResult(pinsResult, SensePlusTerminal.Pins).Select(x => x.Voltage).Average();
            newStat.VSl = GetPinsResult(pinsResult, SenseMinusTerminal.Pins).Select(x => x.Voltage).Average();

            // Calculate new data from simulation
            newStat.VSet = VoltageParameter;
            // CalculateV2 takes the new readings and the previous entry as its inputs.
            newStat.V2 = SwitchedModeSenseVRMStatusValues.CalculateV2(newStat, stat);
            // Output current is the sum of the absolute pin currents, so pins of opposite sign add
            // rather than cancel; for example, -3 and 2 give 5.
            newStat.I2 = GetPinsResult(pinsResult, OutPlusTerminal.Pins).Select(x => Math.Abs(x.Current)).Sum();
            // I1 is computed with the efficiency even when efficiency is disabled, so the step
            // sizes below use this value; the fixed current replaces it afterwards.
            newStat.I1 = SwitchedModeVRMStatusValues.CalculateI1(newStat, EfficiencyParameter);
            // Adjust Sets of measurement for next iteration

            if (IterStatusHistory.Count == 1)
            {
                //No yet simulation ever performed
                //Discard since the simulation result unnecessary match with initilized data
                newStat.SmForV2 = Math.Abs(newStat.V2 - stat.V2);
                newStat.SmForI1 = Math.Abs(newStat.I1 - stat.I1);
            }
            else if (IterStatusHistory.Count > 1)
            {
                var prev = IterStatusHistory[^2];
                // A negative ratio of successive changes means the value reversed direction, so
                // the step halves; for example, V2 at 1.00, 1.10, then 1.05 gives -0.05 / 0.10 =
                // -0.5. A zero previous change gives an infinite or NaN ratio, and only negative
                // infinity halves the step.
                if ((newStat.V2 - stat.V2) / (stat.V2 - prev.V2) < 0)
                {
                    newStat.SmForV2 = stat.SmForV2 / 2;
                }
                else
                {
                    newStat.SmForV2 = stat.SmForV2;
                }

                // I1 follows the same halving rule.
                if ((newStat.I1 - stat.I1) / (stat.I1 - prev.I1) < 0)
                {
                    newStat.SmForI1 = stat.SmForI1 / 2;
                }
                else
                {
                    newStat.SmForI1 = stat.SmForI1;
                }
            }
            // With efficiency off, the stored I1 is the fixed current whatever was measured.
            if (!EnableEfficiency)
            {
                newStat.I1 = FixedCurrentParameter;
            }
            IterStatusHistory.Add(newStat);

        }

        /// <summary>
        /// Works on the newest entry after an update; with only the seed there is nothing to clamp.
        /// </summary>
        public override void AdjustIterateStatusForNextSimulation()
        {
            if (IterStatusHistory.Count <= 1)
            {
                return;
            }
            var stat = IterStatusHistory[^1];
            var prev = IterStatusHistory[^2];
            // Clamps V2 to one step from the previous value; for example, previous 1.00, new 1.30
            // and step 0.10 give 1.10.
            if (Math.Abs(stat.V2 - prev.V2) > stat.SmForV2)
            {
                stat.V2 = prev.V2 + (stat.SmForV2 * Math.Sign(stat.V2 - prev.V2));
            }
            // I1 is recomputed from the possibly clamped V2 before its own clamp.
            stat.I1 = SwitchedModeVRMStatusValues.CalculateI1(stat, EfficiencyParameter);
            if (Math.Abs(stat.I1 - prev.I1) > stat.SmForI1)
            {
                stat.I1 = prev.I1 + (stat.SmForI1 * Math.Sign(stat.I1 - prev.I1));
            }
            // Fixed-current mode overrides any clamped value.
            if (!EnableEfficiency)
            {
                stat.I1 = FixedCurrentParameter;
            }
        }
    }
}
