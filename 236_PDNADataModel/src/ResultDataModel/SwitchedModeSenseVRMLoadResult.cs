/*
 * Load-side result for a sense-type switched-mode regulator. After the base load analysis, it
 * recomputes the power from the measured output terminals and the model's output resistance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel.ResultDataModel
{
    public class SwitchedModeSenseVRMLoadResult : VRMLoadResult
    {
        public SwitchedModeSenseVRMLoadResult(SwitchedModeSenseVRMModel switchedModeSenseVRM)
        {
            this.PinModel = switchedModeSenseVRM;
            this.ModelType = "SMPS_S";
        }

        public override void AnalyzeResult(IEnumerable<VirtualPinResult> pinResults)
        {
            base.AnalyzeResult(pinResults);
            var model = PinModel as SwitchedModeSenseVRMModel;
            var outPlusResult = GetPinsResult(pinResults, model.GetSourceOut().Pins);
            var outMinusResult = GetPinsResult(pinResults, model.GetSourceRef().Pins);
            var outputVoltage = outPlusResult.Select(x => x.Voltage).Average();
            var outputRefVoltage = outMinusResult.Select(x => x.Voltage).Average();
            var VoutDiff = Math.Abs(outputVoltage - outputRefVoltage);
            var cout = Math.Abs(outPlusResult.Select(x => x.Current).Sum());
            // Power is the output voltage difference plus the drop across the output resistance,
            // times the output current; for example, 1.0 V, 10 A and 0.005 ohm give (1.0 + 0.05) ×
            // 10 = 10.5. This assignment replaces whatever value the base call left.
            this.ActuralPower =
                (VoutDiff + cout * model.ResistanceParameter) * cout;
        }
    }
}
