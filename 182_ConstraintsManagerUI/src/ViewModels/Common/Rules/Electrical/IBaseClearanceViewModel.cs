/*
 * Clearance rule basics: minimum value as text, a comment and an advanced-rule flag.
 */
namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;

public interface IBaseClearanceViewModel
{
    string MinimumValue { get; set; }

    string Comment { get; set; }

    bool IsAdvancedRule { get; }
}
