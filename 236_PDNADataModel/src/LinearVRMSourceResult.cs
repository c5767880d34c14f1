/*
 * Evaluates a linear regulator that acts as a network source. The shared SourceResult calculation
 * gives output voltage, current and pin-current margins. The regulator's dissipated power is then
 * estimated from its terminal voltages and added as one more pass condition. The limits, the
 * voltage setting and the designators all come from the wrapped LinearVRMModel.
 */
using System.ComponentModel;

namespace PDNA.DataModel
{
    public class LinearVRMSourceResult : SourceResult
    {
        private LinearVRMModel LinearVRM => (LinearVRMModel)PinModel;
        public double MaxPowerDissipationCriteria => LinearVRM.MaxPowerDissipationCriteria;

        [DisplayName("Actual Power Dissipation")]
        [ParameterType(ParameterType.Power)]
        public double ActualPowerDissipation { get; set; }
        public double PowerMargin { get; set; }
        public double PowerMarginInPercent { get; set; }

        public LinearVRMSourceResult(LinearVRMModel linearVRMSource)
        {
            PinModel = linearVRMSource;
            ModelType = "Linear";
        }

        public bool IsPassPowerDissipationCriteria()
        {
            // A zero limit counts as unset and passes. Reaching the limit exactly fails, e.g. a
            // 1.0 W limit with 1.0 W dissipated fails, unlike the current checks, which pass at
            // equality.
            if (LinearVRM.MaxPowerDissipationCriteria != 0 && ActualPowerDissipation >= MaxPowerDissipationCriteria)
            {
                return false;
            }

            return true;
        }

        public override void AnalyzeResult(System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults)
        {
            // This must run first, because the dissipation below uses ActualOutputCurrent, which
            // Calculate fills from the out terminal.
            Calculate(pinResults, LinearVRM.OutTerminal, LinearVRM.RefTerminal);

            var outPinsResults = GetPinsResult(pinResults, LinearVRM.OutTerminal.Pins);
            var inPinsResults = GetPinsResult(pinResults, LinearVRM.InTerminal.Pins);
            var refPinsResults = GetPinsResult(pinResults, LinearVRM.RefTerminal.Pins);

            //--------- calculate power dissipation
            double avgInputVoltage = System.Math.Abs(System.Linq.Enumerable.Average(System.Linq.Enumerable.Select(outPinsResults, x => x.Voltage)));
            // Enumerable.Average throws InvalidOperationException if any of these terminals has no
            // pin results.
            double avgOutputVoltage = System.Math.Abs(System.Linq.Enumerable.Average(System.Linq.Enumerable.Select(inPinsResults, x => x.Voltage)));
            double avgReferenceVoltage = System.Math.Abs(System.Linq.Enumerable.Average(System.Linq.Enumerable.Select(refPinsResults, x => x.Voltage)));

            // The first term multiplies the drop from the in-terminal average to the out-terminal
            // average by ActualOutputCurrent. The second multiplies the drop from the in-terminal
            // average to the reference average by the reference current. Each term is clamped at
            // zero. Example: in 5.0 V, out 3.3 V and 0.5 A give 0.85 W; a reference at 0 V
            // carrying 0.01 A adds 0.05 W, for 0.9 W in total.
            double actualPowerDissipation = (avgOutputVoltage - avgInputVoltage) * ActualOutputCurrent;
            if (actualPowerDissipation < 0)
            {
                actualPowerDissipation = 0;
            }

            double powerDissipationFromReferencePins = (avgOutputVoltage - avgReferenceVoltage) * System.Math.Abs(System.Linq.Enumerable.Sum(System.Linq.Enumerable.Select(refPinsResults, x => x.Current)));
            if (powerDissipationFromReferencePins < 0 )
            {
                powerDissipationFromReferencePins = 0;
            }


            ActualPowerDissipation = actualPowerDissipation + powerDissipationFromReferencePins;
            // The margin is written even without a limit, when it equals minus the dissipation.
            // The percentage is written only with a limit, e.g. a 1.0 W limit and 0.6 W used give
            // 0.4 W and 0.4.
            PowerMargin = LinearVRM.MaxPowerDissipationCriteria - ActualPowerDissipation;

            if (LinearVRM.MaxPowerDissipationCriteria != 0)
            {
                PowerMarginInPercent = PowerMargin / LinearVRM.MaxPowerDissipationCriteria;
            }
        }

        public override double GetMaxCurrentCriteria()
        {
            return LinearVRM.MaxCurrentCriteria;
        }

        public override double GetMaxPinCurrentCriteria()
        {
            return LinearVRM.MaxPowerPinsCurrentCriteria;
        }

        public override double GetOutputVoltageSettings()
        {
            return LinearVRM.VoltageParameter;
        }

        public override string GetRefDes()
        {
            return GetRefDes(LinearVRM.OutTerminal.Component.Designator, LinearVRM.RefTerminal.Component.Designator);
        }

        public override bool IsPassCritieria()
        {
            return base.IsPassCritieria() && IsPassPowerDissipationCriteria();
        }
    }
}
