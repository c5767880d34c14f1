/*
 * Wraps a sense-type switched-mode VRM as a load-side result. The constructor stores it as the
 * component pin, and the typed property casts it back.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    internal class SwitchedModeSenseVRMLoadResultDataModel : VRMLoadResultDataModel, ISwitchedModeSenseVRMLoadResultDataModel
    {
        public SwitchedModeSenseVRMLoadResultDataModel(ISwitchedModeSenseVRMDataModel switchedModeSenseVRM)
        {
            ComponentPin = switchedModeSenseVRM;
        }

        /// <summary>
        /// The cast holds only while ComponentPin keeps the VRM given to the constructor.
        /// </summary>
        public ISwitchedModeSenseVRMDataModel SwitchedModeSenseVRM => (ISwitchedModeSenseVRMDataModel)ComponentPin;

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_SMPSS;
    }
}
