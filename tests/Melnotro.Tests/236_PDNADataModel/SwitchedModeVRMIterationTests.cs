/*
 * Drives a switched-mode regulator through its iteration cycle. ResetIterateStatus seeds the
 * history with one entry computed from the input nets' nominal voltages. Each
 * UpdateIterateStatusFromSimulation appends an entry computed from the simulated pin voltages and
 * output current. AdjustIterateStatusForNextSimulation then changes the newest entry in place. All
 * tests share one fixture: 5 V output, 4 A maximum and 80 % efficiency. That makes the input
 * current 5·Iout / (0.8·Vin).
 */
using System;
using System.Linq;
using PDNA.DataModel;
using Xunit;

namespace Melnotro.Tests.PDNADataModel
{
    /// <summary>
    /// The iteration of a switched-mode regulator's input current between simulations: start from
    /// the nets' nominal voltages, read back each simulation, settle when the change is small.
    /// </summary>
    public class SwitchedModeVRMIterationTests
    {
        private readonly ComponentObject component = new ComponentObject("U1", "U1", "Buck", "");
        private readonly PinObject inPin;
        private readonly PinObject gndPin;
        private readonly PinObject outPin;
        private readonly SwitchedModeVRMModel vrm = new SwitchedModeVRMModel();

        public SwitchedModeVRMIterationTests()
        {
            inPin = new PinObject(component, "1", "VIN", "U1-1", "p1", 0, 0);
            gndPin = new PinObject(component, "2", "GND", "U1-2", "p2", 0, 0);
            outPin = new PinObject(component, "3", "V5", "U1-3", "p3", 0, 0);
            vrm.InPlusTerminal = new TerminalModel(new NetObject("n1", "VIN"), component, new[] { inPin });
            vrm.InMinusTerminal = new TerminalModel(new NetObject("n2", "GND"), component, new[] { gndPin });
            vrm.OutPlusTerminal = new TerminalModel(new NetObject("n3", "V5"), component, new[] { outPin });
            vrm.VoltageParameter = 5;
            vrm.MaxCurrentCriteria = 4;
            vrm.EfficiencyParameter = 0.8;
        }

        /// <summary>
        /// The nominal voltages are keyed by net name, so "VIN" and "GND" must match the names of
        /// the input terminals' nets. No other regulators are passed.
        /// </summary>
        private void Reset(double inVoltage) =>
            vrm.ResetIterateStatus(new[] { Tuple.Create("VIN", inVoltage), Tuple.Create("GND", 0.0) }, Enumerable.Empty<VoltageRegulatorModel>());

        /// <summary>
        /// The output current is passed as a negative pin current, because it leaves the regulator.
        /// The input pin's current is given as 0, because the input current under test is derived,
        /// not read from this result.
        /// </summary>
        private void Simulate(double inVoltage, double outCurrent) =>
            vrm.UpdateIterateStatusFromSimulation(new[]
            {
                new VirtualPinResult(vrm, inPin, inVoltage, 0),
                new VirtualPinResult(vrm, gndPin, 0, 0),
                new VirtualPinResult(vrm, outPin, 5, -outCurrent),
            });

        [Fact]
        public void WithEfficiency_StartsAtHalfTheMaxCurrent_AndSettlesWhenTheInputCurrentStopsChanging()
        {
            vrm.EnableEfficiency = true;
            Reset(12);

            // 5 V at 2 A out of 12 V at 80 %: 10 W / 9.6 W.
            Assert.Equal(10 / 9.6, vrm.IterStatusHistory.Single().I1, 9);
            Assert.False(vrm.IsStablelized());
            // Before any simulation there is nothing to compare with, so the change ratio is
            // double.MaxValue and the regulator is not settled.
            Assert.Equal(double.MaxValue, vrm.GetChangeRatio());

            Simulate(12, 2);

            // A simulated 2 A out of 12 V gives 10 / 9.6 again, the same as the seed, so the
            // change is zero.
            Assert.Equal(0, vrm.GetChangeRatio(), 12);
            Assert.True(vrm.IsStablelized());
        }

        [Fact]
        public void WithEfficiency_AChangeAboveTheLimitIsNotSettled()
        {
            vrm.EnableEfficiency = true;
            Reset(12);
            Simulate(12, 3);

            // 3 A out gives 15 / 9.6 = 1.5625 A against the seed's 1.0417 A. The change divided by
            // the new value is (15 − 10) / 15 = 1/3, above the settling limit.
            Assert.Equal(0.5 / 1.5, vrm.GetChangeRatio(), 9);
            Assert.False(vrm.IsStablelized());
        }

        [Fact]
        public void WithoutEfficiency_TheFixedInputCurrentNeedsNoIteration()
        {
            vrm.EnableEfficiency = false;
            vrm.FixedCurrentParameter = 0.7;
            Reset(12);

            // With efficiency off, the fixed 0.7 A is the input current outright. Nothing is
            // iterated, so it is settled at once with a zero change ratio.
            Assert.False(vrm.IsIterative());
            Assert.True(vrm.IsStablelized());
            Assert.Equal(0, vrm.GetChangeRatio());
            Assert.Equal(0.7, vrm.IterStatusHistory.Single().I1);
        }

        [Fact]
        public void AZeroStartingCurrent_IsRaisedToAMicroampere()
        {
            // Both input rails at 0 V (no nominal voltage known): the efficiency formula gives 0.
            vrm.EnableEfficiency = true;
            Reset(0);

            // The seed is floored at 1E-06 A, so the first step is never taken from zero.
            Assert.Equal(1E-06, vrm.IterStatusHistory.Single().I1);
        }

        [Fact]
        public void Adjust_ClampsTheNewInputCurrentToOneStep_AndASignFlipHalvesTheStep()
        {
            vrm.EnableEfficiency = true;
            Reset(12);                     // I1 = 1.0417
            Simulate(12, 3);               // I1 = 1.5625, step = |1.5625 - 1.0417|
            // Entry 0 is the reset seed, and entry 1 comes from the first simulation. Its step is
            // the distance the current moved: 1.5625 − 1.0417 ≈ 0.5208.
            var firstStep = vrm.IterStatusHistory[1].SmForI1;
            Assert.Equal(15 / 9.6 - 10 / 9.6, firstStep, 9);

            Simulate(12, 1);               // I1 falls: the sign of the change flips
            var last = vrm.IterStatusHistory.Last();
            // The current had risen and now falls, to 5 / 9.6 ≈ 0.5208 A. The reversal halves the
            // step to about 0.2604.
            Assert.Equal(firstStep / 2, last.SmForI1, 9);

            vrm.AdjustIterateStatusForNextSimulation();

            // 5/9.6 lies more than half a step below 15/9.6, so it is clamped to that half step.
            Assert.Equal(15 / 9.6 - firstStep / 2, last.I1, 9);
        }
    }
}
