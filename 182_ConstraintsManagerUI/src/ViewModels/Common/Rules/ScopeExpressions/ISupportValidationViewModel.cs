/*
 * Reports whether a view model currently holds a validation error.
 */
namespace ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;

public interface ISupportValidationViewModel
{
    bool HasValidationError { get; }
}
