/*
 * Shared result logic for supplies. Calculate takes the output voltage as the gap between the
 * averaged output and reference terminal voltages, and the output current as the absolute sum of
 * output-pin currents. It also finds the largest pin current across all of the model's pins,
 * computes margins against the subclass limits, and rebuilds the per-pin detail rows. The verdict
 * passes only when both current checks pass, and a zero limit counts as none. ViaResult applies
 * the same zero-means-unset rule to a via's current and current density.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace PDNA.DataModel
{
    public abstract class SourceResult : CompPinResult
    {
        public abstract double GetOutputVoltageSettings();
        public abstract double GetMaxCurrentCriteria();
        public abstract double GetMaxPinCurrentCriteria();

        [DisplayName("Actual Output Voltage ")]
        [ParameterType(ParameterType.Voltage)]
        public double ActualOutputVoltage { get; set; }

        [DisplayName("Actual Output Current ")]
        [ParameterType(ParameterType.Current)]
        public double ActualOutputCurrent { get; set; }

        [DisplayName("Highest Pin Current ")]
        [ParameterType(ParameterType.Current)]
        public double ActualMaxPinCurrent { get; set; }

        public double CurrentMargin { get; set; }
        public double CurrentMarginInPercent { get; set; }

        public double PinCurrentMargin { get; set; }
        public double PinCurrentMarginInPercent { get; set; }

        public virtual double CalculateOutputPower()
        {
            // This uses the voltage setting, not the measured output voltage, e.g. a 3.3 V setting
            // and 2 A give 6.6 W.
            return GetOutputVoltageSettings() * ActualOutputCurrent;
        }

        public bool IsPassMaxCurrentCriteria()
        {
            return GetMaxCurrentCriteria() == 0 || ActualOutputCurrent <= GetMaxCurrentCriteria();
        }

        public bool IsPassMaxPinCurrentCriteria()
        {
            return GetMaxPinCurrentCriteria() == 0 || ActualMaxPinCurrent <= GetMaxPinCurrentCriteria();
        }

        /// <summary>
        /// Both terminals need at least one pin result, because Enumerable.Average and Max throw
        /// InvalidOperationException on an empty sequence.
        /// </summary>
        protected void Calculate(System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults, TerminalModel outTerminal, TerminalModel refTerminal)
        {
            System.Collections.Generic.IEnumerable<VirtualPinResult> outputPinResults = GetPinsResult(pinResults, outTerminal.Pins);
            System.Collections.Generic.IEnumerable<VirtualPinResult> refPinResults = GetPinsResult(pinResults, refTerminal.Pins);

            var pinComponentAverageOutputVoltage = System.Linq.Enumerable.Average(System.Linq.Enumerable.Select(outputPinResults, x => x.Voltage));
            var pinComponentAverageRefVoltage = System.Linq.Enumerable.Average(System.Linq.Enumerable.Select(refPinResults, x => x.Voltage));

            // Example: output pins averaging 3.28 V and a reference averaging 0.02 V give 3.26 V.
            ActualOutputVoltage = System.Math.Abs(pinComponentAverageOutputVoltage - pinComponentAverageRefVoltage);
            ActualOutputCurrent = System.Math.Abs(System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(outputPinResults, x => x.Current)));

            ActualMaxPinCurrent = System.Linq.Enumerable.Max(System.Linq.Enumerable.Select(GetPinsResult(pinResults, PinModel.AllPins), x => System.Math.Abs(x.Current)));

            // The margin is written even without a limit, when it equals minus the current. The
            // percentage is written only with a limit, e.g. a 10 A limit and 7.5 A give 2.5 A and
            // 0.25; without a limit it keeps its previous value.
            this.CurrentMargin = GetMaxCurrentCriteria() - ActualOutputCurrent;
            if (GetMaxCurrentCriteria() != 0)
            {
                this.CurrentMarginInPercent = CurrentMargin / GetMaxCurrentCriteria();
            }

            this.PinCurrentMargin = GetMaxPinCurrentCriteria() - ActualMaxPinCurrent;
            if (GetMaxPinCurrentCriteria() != 0)
            {
                this.PinCurrentMarginInPercent = PinCurrentMargin / GetMaxPinCurrentCriteria();
            }

            var details = new System.Collections.Generic.List<PinDetailResult>();
            this.PinDetailResults = details;

            BuildTerminalPinsDetailsResults(details, outTerminal, outputPinResults);
            BuildTerminalPinsDetailsResults(details, refTerminal, refPinResults);
        }

        /// <summary>
        /// Source detail rows are SourcePinDetailResult, so each pin carries its own pass flag
        /// against the per-pin current limit.
        /// </summary>
        protected override PinDetailResult CreatePinDetailResult(TerminalModel terminal, PinObjectResult pinResult)
        {
            TerminalKind kind = PinModel.GetTerminalKind(terminal);
            return new SourcePinDetailResult(this, GetTerminalString(kind), pinResult);
        }

        public override bool IsPassCritieria()
        {
            return IsPassMaxCurrentCriteria() && IsPassMaxPinCurrentCriteria();
        }
    }

    public class ViaResult
    {
        public string Net { get; set; }
        public double LocationX { get; set; }
        public double LocationY { get; set; }
        public string StartLayer { get; set; }
        public string EndLayer { get; set; }
        public double StartLayerVoltage { get; set; }
        public double EndLayerVoltage { get; set; }
        public double Current { get; set; }
        public double MaxCurrentDensity { get; set; }

        public double MaxCurrentCriteria { get; set; }
        public double MaxCurrentDensityCriteria { get; set; }
        public int ViaSize { get; set; }

        /// <summary>
        /// Equal values pass, and each limit is skipped when it is zero.
        /// </summary>
        public bool IsPassCritieria()
        {
            if (MaxCurrentCriteria != 0 && Current > MaxCurrentCriteria)
            {
                return false;
            }
            if (MaxCurrentDensityCriteria != 0 && MaxCurrentDensity > MaxCurrentDensityCriteria)
            {
                return false;
            }

            return true;
        }
    }
}
