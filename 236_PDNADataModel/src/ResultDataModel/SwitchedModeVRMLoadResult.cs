/*
 * Load-side result for a plain switched-mode regulator; it only binds the model and sets its type
 * tag.
 */
namespace PDNA.DataModel.ResultDataModel
{
    public class SwitchedModeVRMLoadResult : VRMLoadResult
    {
        public SwitchedModeVRMLoadResult(SwitchedModeVRMModel switchedModeVRM)
        {
            this.PinModel = switchedModeVRM;
            this.ModelType = "SMPS";
        }
    }
}
