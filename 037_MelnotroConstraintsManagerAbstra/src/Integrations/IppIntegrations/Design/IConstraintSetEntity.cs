/*
 * Document entity for a constraint set, exposing its grouped validation conclusions.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design

{
    public interface IConstraintSetEntity : IDocumentEntity
    {
        IGroupValidationEntity[] ValidationConclusion { get; }
    }
}
