/*
 * A validation conclusion that holds a second object, Object2, besides Object.
 */
namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    public interface IMirroredConclusion : IValidationConclusion
    {
        object Object2 { get; }
    }
}
