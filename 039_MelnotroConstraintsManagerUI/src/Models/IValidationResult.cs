/*
 * Validation outcome with separate warning and error flags plus description text.
 */
namespace Melnotro.ConstraintsManager.UI.Models
{
    public interface IValidationResult
    {
        bool HasWarnings { get; }

        bool HasErrors { get; }

        string DescriptionByValidationKind { get; }
    }
}
