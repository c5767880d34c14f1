/*
 * Models a switched-mode regulator without sense terminals, which iterates only when efficiency is
 * enabled. Its output voltage is always the set VoltageParameter, so only the input current I1 is
 * solved. Each update appends an entry to IterStatusHistory, with I1 derived from the measured
 * input voltages and output current. The adjust step then limits how far I1 moves from the
 * previous entry. Convergence is the relative change of I1 between the last two entries.
 */
using System;
using PDNA.Common;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel
{
    public class SwitchedModeVRMModel : SwitchedModeVRMModelBase
    {
        public override DeviceType DeviceType => DeviceType.SMPSVRM;
        public IList<SwitchedModeVRMStatusValues> IterStatusHistory { get; private set; }

        /// <summary>
        /// With efficiency disabled the input current is the fixed value, so no iteration is
        /// needed.
        /// </summary>
        public override bool IsIterative()
        {
            return this.EnableEfficiency;
        }

        public override bool IsStablelized()
        {
            if (!EnableEfficiency)
            {
                //Will never update, so return true statement to tell the iteration loop that the simulation has reached stablized
                return true;
            }
            if (IterStatusHistory.Count <= 1)
            {
                return false;
            }
            var current = IterStatusHistory[^1];
            var previous = IterStatusHistory[^2];
            // For example, I1 going from 2.00 to 2.01 gives 0.01 / 2.01 ≈ 0.005, which is compared
            // with the shared limit.
            var Iratio = Math.Abs(current.I1 - previous.I1) / Math.Abs(current.I1);
            return Iratio < SimulationConsts.VRMIterationChangeRatioLimit;
        }

        /// <summary>
        /// Get Change Ratio of this iteration
        /// </summary>
        public override double GetChangeRatio()
        {
            if (!EnableEfficiency)
            {
                // Zero matches the always-stable answer given when efficiency is off.
                return 0;
            }
            if (IterStatusHistory.Count <= 1)
            {
                // MaxValue means no change can be measured yet.
                return double.MaxValue;
            }
            var current = IterStatusHistory[^1];
            var previous = IterStatusHistory[^2];
            return Math.Abs(current.I1 - previous.I1) / Math.Abs(current.I1);
        }

        public override void ResetIterateStatus(IEnumerable<Tuple<string, double>> netNorminalVoltage, IEnumerable<VoltageRegulatorModel> vrms)
        {
            if (this.IterStatusHistory == null)
            {
                this.IterStatusHistory = new List<SwitchedModeVRMStatusValues>();
            }
            IterStatusHistory.Clear();
            var initiStatus = new SwitchedModeVRMStatusValues();
            initiStatus.V0 = 0;
            initiStatus.V1 = 0;
            // Unlike the sense model, V2 starts directly at the set voltage; I2 starts at half the
            // maximum current.
            initiStatus.I2 = MaxCurrentCriteria / 2;
            initiStatus.V2 = VoltageParameter;
            // The first tuple matching each input terminal's net name supplies its nominal
            // voltage; unmatched inputs stay at 0.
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
            if (EnableEfficiency)
            {
                initiStatus.I1 = SwitchedModeVRMStatusValues.CalculateI1(initiStatus, EfficiencyParameter);
            }
            else
            {
                initiStatus.I1 = FixedCurrentParameter;
            }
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
            // Output voltage is not measured; every entry uses the set voltage.
            var outputVoltage = this.VoltageParameter;
            var stat = IterStatusHistory.Last();
            var newStat = new SwitchedModeVRMStatusValues();
            newStat.V1 = GetPinsResult(pinsResult, InPlusTerminal.Pins).Select(x => x.Voltage).Average();
            newStat.V0 = GetPinsResult(pinsResult, InMinusTerminal.Pins).Select(x => x.Voltage).Average();
            // Calculate new data from simulation
            newStat.V2 = outputVoltage;
            // Sums absolute pin currents, so the pins' sign convention does not matter.
            newStat.I2 = GetPinsResult(pinsResult, OutPlusTerminal.Pins).Select(x => Math.Abs(x.Current)).Sum(); ;
            // Unlike the sense model, I1 is not replaced by the fixed current here.
            newStat.I1 = SwitchedModeVRMStatusValues.CalculateI1(newStat, EfficiencyParameter);

            // Adjust Sets of measurement for next iteration
            if (IterStatusHistory.Count == 1)
            {
                //No yet simulation ever performed
                //Discard since the simulation result unnecessary match with initilized data
                newStat.SmForI1 = Math.Abs(newStat.I1 - stat.I1);
            }
            else if (IterStatusHistory.Count > 1)
            {
                var prev = IterStatusHistory[^2];
                // A reversal in I1's direction halves the step; for example, 2.0, 2.4, then 2.2
                // gives -0.2 / 0.4 = -0.5.
                if ((newStat.I1 - stat.I1) / (stat.I1 - prev.I1) < 0)
                {
                    newStat.SmForI1 = stat.SmForI1 / 2;
                }
                else
                {
                    newStat.SmForI1 = stat.SmForI1;
                }
            }
            IterStatusHistory.Add(newStat);

        }

        /// <summary>
        /// Only I1 is clamped; for example, previous 2.0, new 2.6 and step 0.2 give 2.2. With only
        /// the seed entry nothing changes.
        /// </summary>
        public override void AdjustIterateStatusForNextSimulation()
        {
            if (IterStatusHistory.Count <= 1)
            {
                return;
            }
            var stat = IterStatusHistory[^1];
            var prev = IterStatusHistory[^2];
            if (Math.Abs(stat.I1 - prev.I1) > stat.SmForI1)
            {
                stat.I1 = prev.I1 + (stat.SmForI1 * Math.Sign(stat.I1 - prev.I1));
            }
        }
    }
}
