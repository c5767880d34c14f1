/*
 * Load-side result record for a linear regulator: the constructor stores the regulator as
 * ComponentPin, LinearVRM casts it back, and everything else is inherited from
 * VRMLoadResultDataModel.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    internal class LinearVRMLoadResultDataModel : VRMLoadResultDataModel, ILinearVRMLoadResultDataModel
    {
        public LinearVRMLoadResultDataModel(ILinearVoltageRegulatorDataModel linearVRMSource)
        {
            ComponentPin = linearVRMSource;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_Linear;

        public ILinearVoltageRegulatorDataModel LinearVRM => (ILinearVoltageRegulatorDataModel)ComponentPin;
    }
}
