/*
 * Shared result logic for loads. Calculate reads the pin results of an input and a reference
 * terminal and takes the load voltage as the gap between the weakest power pin and the highest
 * ground pin. It also finds the pin with the largest current magnitude, computes a margin against
 * optional min and max limits, and rebuilds the per-pin detail rows. Subclasses supply the
 * terminals and the limits. VRMLoadResult also records a regulator's output power from its
 * source-side current.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace PDNA.DataModel
{
    public abstract class LoadResult : CompPinResult
    {
        public abstract double GetValue();

        public abstract double GetMinVoltage();
        public abstract double GetMaxVoltage();

        [DisplayName("Actual Voltage")]
        [ParameterType(ParameterType.Voltage)]
        public double ActualVoltage { get; set; }

        [DisplayName("Actual Current")]
        [ParameterType(ParameterType.Current)]
        public double ActualCurrent { get; set; }

        [DisplayName("Min Power Pin")]
        public string MinPwrPin { get; set; }
        [DisplayName("Min Power Pin Voltage")]
        [ParameterType(ParameterType.Voltage)]
        public double ActualMinPowerPinVoltage { get; set; }

        [DisplayName("Max Gnd Pin")]
        public string MaxGndPin { get; set; }
        [DisplayName("Max Gnd Pin Voltage")]
        [ParameterType(ParameterType.Voltage)]
        public double ActualMaxGroundPinVoltage { get; set; }
        public double MarginVoltage { get; set; }
        public double MarginVolatageInPercent { get; set; }

        public string ActualMaxCurrentPin { get; set; }
        public double ActualMaxPinCurrent { get; private set; }

        /// <summary>
        /// Both terminals need at least one pin result, because Average, Min, Max and First throw
        /// InvalidOperationException on an empty sequence.
        /// </summary>
        protected void Calculate(System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults, TerminalModel inTerminal, TerminalModel refTerminal)
        {
            System.Collections.Generic.IEnumerable<VirtualPinResult> pinsResult = GetPinsResult(pinResults, inTerminal.Pins);
            System.Collections.Generic.IEnumerable<VirtualPinResult> pinsRefResult = GetPinsResult(pinResults, refTerminal.Pins);

            ActualCurrent = System.Math.Abs(System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(pinsResult, x => x.Current)));

            // The sign of the average power-pin voltage decides which pin counts as weakest. On a
            // negative rail the weakest pin is the one closest to zero, so Max is used. Example:
            // power pins -3.3 and -3.2 with ground pins 0.01 and -0.02 give -3.2 and -0.02, so
            // ActualVoltage is 3.18.
            double pinComponentAverageVoltage = System.Linq.Enumerable.Average(System.Linq.Enumerable.Select(pinsResult, x => x.Voltage));
            if (pinComponentAverageVoltage < 0)
            {
                ActualMinPowerPinVoltage = System.Linq.Enumerable.Max(System.Linq.Enumerable.Select(pinsResult, x => x.Voltage));
                ActualMaxGroundPinVoltage = System.Linq.Enumerable.Min(System.Linq.Enumerable.Select(pinsRefResult, x => x.Voltage));

                // First searches for the exact value just taken from the same sequence, so a pin
                // is found; on ties the earliest pin is named.
                MinPwrPin = System.Linq.Enumerable.First(pinsResult, x => x.Voltage == ActualMinPowerPinVoltage).Pin.Descriptor;
                MaxGndPin = System.Linq.Enumerable.First(pinsRefResult, x => x.Voltage == ActualMaxGroundPinVoltage).Pin.Descriptor;
            }
            else
            {
                // Positive rail example: power pins 3.3 and 3.25 with ground pins 0.0 and 0.02
                // give 3.25 and 0.02, so ActualVoltage is 3.23.
                ActualMinPowerPinVoltage = System.Linq.Enumerable.Min(System.Linq.Enumerable.Select(pinsResult, x => x.Voltage));
                ActualMaxGroundPinVoltage = System.Linq.Enumerable.Max(System.Linq.Enumerable.Select(pinsRefResult, x => x.Voltage));

                MinPwrPin = System.Linq.Enumerable.First(pinsResult, x => x.Voltage == ActualMinPowerPinVoltage).Pin.Descriptor;
                MaxGndPin = System.Linq.Enumerable.First(pinsRefResult, x => x.Voltage == ActualMaxGroundPinVoltage).Pin.Descriptor;
            }

            ActualVoltage = System.Math.Abs(ActualMinPowerPinVoltage - ActualMaxGroundPinVoltage);
            // This scans every pin of the model by absolute current, not just the two terminals.
            ActualMaxPinCurrent = System.Linq.Enumerable.Max(System.Linq.Enumerable.Select(GetPinsResult(pinResults, PinModel.AllPins), x => System.Math.Abs(x.Current)));


            ActualMaxCurrentPin = System.Linq.Enumerable.First(GetPinsResult(pinResults, PinModel.AllPins), x => System.Math.Abs(x.Current) == ActualMaxPinCurrent).Pin.Descriptor;

            // A limit of zero means that bound is unset. For example, with min 3.0, max 3.6 and
            // actual 3.15, the margin is 0.15. Because 3.15 is below the midpoint 3.3, the percentage
            // is 0.15/3.0 = 0.05.
            if (GetMinVoltage() != 0 && GetMaxVoltage() != 0)
            {
                if (ActualVoltage > GetMinVoltage() && ActualVoltage < GetMaxVoltage())
                {
                    this.MarginVoltage = System.Math.Min(ActualVoltage - GetMinVoltage(), GetMaxVoltage() - ActualVoltage);
                    this.MarginVolatageInPercent = ActualVoltage < (GetMinVoltage() + GetMaxVoltage()) / 2 ? MarginVoltage / GetMinVoltage() : MarginVoltage / GetMaxVoltage();
                }
                else if (ActualVoltage <= GetMinVoltage())
                {
                    // At or below the minimum the margin is zero or negative, e.g. min 3.0 and
                    // actual 2.9 give -0.1 and about -0.033.
                    this.MarginVoltage = ActualVoltage - GetMinVoltage();
                    this.MarginVolatageInPercent = MarginVoltage / GetMinVoltage();
                }
                else if (ActualVoltage >= GetMaxVoltage())
                {
                    // At or above the maximum, e.g. max 3.6 and actual 3.7, the margin is -0.1 and
                    // the percentage about -0.028.
                    this.MarginVoltage = GetMaxVoltage() - ActualVoltage;
                    this.MarginVolatageInPercent = MarginVoltage / GetMaxVoltage();
                }
            }
            else if (GetMinVoltage() != 0)
            {
                // When only a minimum is set, the margin is positive above it. When neither limit
                // is set, both margin fields keep whatever values they already had.
                this.MarginVoltage = ActualVoltage - GetMinVoltage();
                this.MarginVolatageInPercent = MarginVoltage / GetMinVoltage();
            }
            else if (GetMaxVoltage() != 0)
            {
                this.MarginVoltage = GetMaxVoltage() - ActualVoltage;
                this.MarginVolatageInPercent = MarginVoltage / GetMaxVoltage();
            }

            // A new list replaces PinDetailResults on each call, so a repeated analysis adds no
            // duplicate rows; input-terminal rows come before reference rows.
            var details = new System.Collections.Generic.List<PinDetailResult>();
            this.PinDetailResults = details;

            BuildTerminalPinsDetailsResults(details, inTerminal, pinsResult);
            BuildTerminalPinsDetailsResults(details, refTerminal, pinsRefResult);

        }

        public override bool IsPassCritieria()
        {
            // A zero limit is skipped. A value equal to a limit passes, because both comparisons
            // are strict.
            if (GetMinVoltage() != 0 && ActualVoltage < GetMinVoltage())
            {
                return false;
            }

            if (GetMaxVoltage() != 0 && ActualVoltage > GetMaxVoltage())
            {
                return false;
            }

            return true;
        }
    }

    public abstract class VRMLoadResult : LoadResult
    {
        private VoltageRegulatorModel VrmModel => (VoltageRegulatorModel)PinModel;

        public override void AnalyzeResult(System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults)
        {
            // Measures the regulator's load side: its load input and load reference terminals feed
            // the shared voltage and current calculation.
            Calculate(pinResults, VrmModel.GetLoadIn(),VrmModel.GetLoadRef());

            var sourceCurrent = System.Math.Abs(System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(GetPinsResult(pinResults, VrmModel.GetSourceOut().Pins), x => x.Current)));

            // Power is the voltage setting times the absolute summed current of the source output
            // pins, e.g. 1.8 V and 2 A give 3.6 W. NetworkResult subtracts this from the network's
            // consumption.
            ActuralPower = VrmModel.VoltageParameter * sourceCurrent;
        }
        public double ActuralPower { get; set; }
        /// <summary>
        /// Both limits return zero, so Calculate computes no margin and LoadResult.IsPassCritieria
        /// checks no voltage bound.
        /// </summary>
        public override double GetMaxVoltage()
        {
            return 0;
        }

        public override double GetMinVoltage()
        {
            return 0;
        }

        public override string GetRefDes()
        {
            return GetRefDes(VrmModel.GetLoadIn().Component.Designator, VrmModel.GetLoadRef().Component.Designator);
        }

        public override double GetValue()
        {
            return 0;
        }
    }
}
