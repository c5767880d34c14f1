/*
 * Source-side result for a sense-type switched-mode regulator. It passes the output and
 * output-reference terminals to the shared SourceResult calculation and supplies this model's
 * current limits, set voltage and reference designators. Output power adds the drop across the
 * output resistance to the measured output voltage.
 */
using System.Collections.Generic;

namespace PDNA.DataModel.ResultDataModel
{
    class SwitchedModeSenseVRMSourceResult : SourceResult
    {
        private SwitchedModeSenseVRMModel SwitchedModeSenseVRM => (SwitchedModeSenseVRMModel)PinModel;
        public SwitchedModeSenseVRMSourceResult(SwitchedModeSenseVRMModel switchedModeSenseVRM)
        {
            this.PinModel = switchedModeSenseVRM;
            this.ModelType = "SMPS_S";
        }

        public override void AnalyzeResult(IEnumerable<VirtualPinResult> pinResults)
        {
            // The output terminal is measured against the output reference terminal, not against
            // the input pair.
            this.Calculate(
              pinResults,
              SwitchedModeSenseVRM.GetSourceOut(),
              SwitchedModeSenseVRM.GetSourceRef());
        }
        public override double GetMaxCurrentCriteria()
        {
            return SwitchedModeSenseVRM.MaxCurrentCriteria;
        }

        public override double GetMaxPinCurrentCriteria()
        {
            return SwitchedModeSenseVRM.MaxPowerPinsCurrentCriteria;
        }

        public override double GetOutputVoltageSettings()
        {
            return SwitchedModeSenseVRM.VoltageParameter;
        }

        public override string GetRefDes()
        {
            return GetRefDes(SwitchedModeSenseVRM.GetSourceOut().Component.Designator,
                SwitchedModeSenseVRM.GetSourceRef().Component.Designator);
        }

        public override bool IsPassCritieria()
        {
            return base.IsPassCritieria();
        }

        /// <summary>
        /// For example, a 1.2 V output, 8 A and 0.01 ohm give (1.2 + 0.08) × 8 = 10.24.
        /// </summary>
        public override double CalculateOutputPower()
        {
            return (ActualOutputVoltage + ActualOutputCurrent * SwitchedModeSenseVRM.ResistanceParameter) * ActualOutputCurrent;
        }
    }
}
