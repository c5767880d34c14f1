/*
 * Reports whether the rigid-flex 2 and single-layer features are enabled.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{

    public interface ILayerStackExternalFeaturesProvider
    {
        bool IsRigidFlex2Enabled();
        bool IsSingleLayerModeEnabled();
    }
}
