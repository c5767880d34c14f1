/*
 * Base for the entity interfaces: GetEntityType returns the ObjectType tag, alongside unit
 * preferences and two feature flags.
 */
namespace Melnotro.LayerStackManager.Integrations
{
    using Melnotro.Data.Dimensional;

    public interface ILayerStackManagerEntity
    {
        ObjectType GetEntityType();

        DimPreferences DimPreferences { get; }

        bool IsRigidFlex2 { get; }

        bool IsSingleLayerMode { get; }
    }
}
