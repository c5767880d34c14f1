/*
 * Reports whether the rigid-flex 2 and single-layer stack features are on by reading two feature
 * switches from the host's internal options, with false passed as each default.
 */
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public class LayerStackExternalFeaturesProvider : ILayerStackExternalFeaturesProvider
    {
        /// <summary>
        /// Each flag is null until first queried and then cached for the life of this instance, so
        /// later changes to the options are not seen.
        /// </summary>
        private bool? isRigidFlex2;
        private bool? isSingleLayerModeSupported;

        public bool IsRigidFlex2Enabled()
        {
            if (!isRigidFlex2.HasValue)
            {
                var options = DXP.GlobalVars.Client.GetInternalOptions();
                isRigidFlex2 = options.ReadFeatureBoolean("PCB.RigidFlex2.0", false);
            }

            return isRigidFlex2.Value;
        }

        public bool IsSingleLayerModeEnabled()
        {
            if (!isSingleLayerModeSupported.HasValue)
            {
                var options = DXP.GlobalVars.Client.GetInternalOptions();
                isSingleLayerModeSupported = options.ReadFeatureBoolean("PCB.SingleLayerStack.Support", false);
            }

            return isSingleLayerModeSupported.Value;
        }
    }
}
