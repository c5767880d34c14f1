/*
 * Validation entry holding child validation entries, so results can nest as a tree.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations
{
    public interface IGroupValidationEntity : IValidationEntity
    {
        IValidationEntity[] ChildrenValidations { get; }

    }
}
