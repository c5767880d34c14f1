/*
 * Wraps a switched-mode VRM as a load-side result. The constructor stores it as the component pin,
 * and SwitchedModeVRM casts it back.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeVRMLoadResultDataModel : VRMLoadResultDataModel, ISwitchedModeVRMLoadResultDataModel
    {
        public SwitchedModeVRMLoadResultDataModel(ISwitchedModeVRMDataModel switchedModeVRM)
        {
            ComponentPin = switchedModeVRM;
        }

        public ISwitchedModeVRMDataModel SwitchedModeVRM => (ISwitchedModeVRMDataModel)ComponentPin;

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_SMPS;
    }
}
