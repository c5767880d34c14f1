/*
 * Base entity contract whose single method reports the entity's kind as ObjectType.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations
{
    public interface IConstraintsManagerEntity
    {
        ObjectType GetEntityType();
    }
}
