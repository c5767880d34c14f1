/*
 * Presents a sense-type switched-mode VRM as a source result. The voltage and current limits come
 * straight from the VRM, and the output power includes the drop across the VRM's resistance.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeSenseVRMSourceResultDataModel : SourceResultDataModel, ISwitchedModeSenseVRMSourceResultDataModel
    {
        public SwitchedModeSenseVRMSourceResultDataModel(ISwitchedModeSenseVRMDataModel switchedModeSenseVRM)
        {
            ComponentPin = switchedModeSenseVRM;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_SMPSS;

        public ISwitchedModeSenseVRMDataModel SwitchedModeSenseVRM => (ISwitchedModeSenseVRMDataModel)ComponentPin;

        public override double OutputVoltageSettings => SwitchedModeSenseVRM.Voltage;

        public override double MaxCurrentCriteria => SwitchedModeSenseVRM.MaxCurrentCriteria;

        public override double MaxPinCurrentCriteria => SwitchedModeSenseVRM.MaxPowerPinsCurrentCriteria;

        public override string ReferenceDesignators => StringHelper.GetReferenceDesignators(SwitchedModeSenseVRM.SourceOut.Component.Designator, SwitchedModeSenseVRM.SourceRef.Component.Designator);

        /// <summary>
        /// Adds the I·R drop to the measured voltage, for example (1.0 V + 2 A × 0.05 Ω) × 2 A =
        /// 2.2 W, in place of the base formula based on the voltage setting.
        /// </summary>
        public override double OutputPower => (ActualOutputVoltage + (ActualOutputCurrent * SwitchedModeSenseVRM.Resistance)) * ActualOutputCurrent;
    }
}
