/*
 * Presents a switched-mode VRM as a source result. It reads the voltage setting, the total current
 * limit and the power-pin current limit from the VRM, so the base class can run its pass checks.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeVRMSourceResultDataModel : SourceResultDataModel, ISwitchedModeVRMSourceResultDataModel
    {
        public SwitchedModeVRMSourceResultDataModel(ISwitchedModeVRMDataModel switchedModeVRM)
        {
            ComponentPin = switchedModeVRM;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_SMPS;

        public ISwitchedModeVRMDataModel SwitchedModeVRM => (ISwitchedModeVRMDataModel)ComponentPin;

        /// <summary>
        /// This setting feeds the inherited OutputPower, which multiplies it by the actual output
        /// current.
        /// </summary>
        public override double OutputVoltageSettings => SwitchedModeVRM.Voltage;

        public override double MaxCurrentCriteria => SwitchedModeVRM.MaxCurrentCriteria;

        public override double MaxPinCurrentCriteria => SwitchedModeVRM.MaxPowerPinsCurrentCriteria;

        /// <summary>
        /// Combines the designators of the components on the VRM's output and reference terminals.
        /// </summary>
        public override string ReferenceDesignators => StringHelper.GetReferenceDesignators(SwitchedModeVRM.SourceOut.Component.Designator, SwitchedModeVRM.SourceRef.Component.Designator);
    }
}
